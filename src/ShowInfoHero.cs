/*
 * Fills a panel with a hero's icon, name, description and stats. The hero database is loaded by
 * type on the first `Setup` and cached. Later calls reuse it without checking the type, while the
 * stats always come from the hero passed in.
 */
using UnityEngine;
using TMPro;

public class ShowInfoHero : MonoBehaviour
{
    [SerializeField]private SpriteRenderer icon;
    [SerializeField] private TextMeshPro heroNameText;
    [SerializeField] private TextMeshPro describeHeroText;
    [SerializeField] private TextMeshPro hpText;
    [SerializeField] private TextMeshPro damageText;
    [SerializeField] private TextMeshPro rangerText;
    [SerializeField] private TextMeshPro speedAttackText;
    private HeroDatabase heroDatabase;

    public void Setup(IHero iHero)
    {
        HeroData heroData = iHero.heroData;
        if (heroDatabase == null)
        {
            heroDatabase = Resources.Load<HeroDatabase>(iHero.typeHero.ToString());
        }
        icon.sprite = heroDatabase.iconHero;
        heroNameText.text = heroDatabase.nameHero;
        describeHeroText.text = heroDatabase.describeHero;
        hpText.text = heroData.maxHp.ToString() + "hp";
        damageText.text = heroData.damage.ToString() + "hp/atk";
        rangerText.text = heroData.ranger.ToString() + "m";
        // The attack rate is the inverse of the time per attack; for example, `timeAttack` 0.8
        // gives 1.25 atk/s.
        speedAttackText.text = (1f / heroData.timeAttack).Round(2).ToString() + "atk/s";
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);
    }
}
