/*
 * On start, shows the icon of the hero in use from its asset loaded by type name; Setup can
 * replace the sprite later.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAvatarHero : MonoBehaviour
{
    [SerializeField] SpriteRenderer icon = null;

    private void Start()
    {
        Setup(Resources.Load<HeroDatabase>(StaticData.heroUsed.ToString()).iconHero);
    }

    public void Setup(Sprite iconSpr)
    {
        icon.sprite = iconSpr;
    }
}
