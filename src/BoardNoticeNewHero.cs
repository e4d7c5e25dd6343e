/*
 * Fills a new-hero notice from a hero asset: its large icon, its name, and the localized story
 * text looked up by the hero's type.
 */
using UnityEngine;
using TMPro;

public class BoardNoticeNewHero : MonoBehaviour
{
    [SerializeField] SpriteRenderer icon = null;
    [SerializeField] TextMeshPro heroNameText = null;
    [SerializeField] TextMeshPro describeText = null;

    public void Setup(HeroDatabase heroDatabase)
    {
        icon.sprite = heroDatabase.largeIconHero;
        heroNameText.text = heroDatabase.nameHero;
        describeText.text = heroDatabase.story;
    }
}
