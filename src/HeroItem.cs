/*
 * One hero slot in a list. Setup takes a hero asset or null. With an asset it shows the shop icon
 * and level, sets the icon material's _EffectAmount to 0 if the hero is unlocked and 1 if not, and
 * loads the hero's Level1 data. Active then shows or hides the icon and level by whether an asset
 * was given.
 */
using UnityEngine;
using TMPro;

public class HeroItem : MonoBehaviour
{
    public HeroDatabase heroDatabase { get; set; }

    [SerializeField] private SpriteRenderer icon = null;
    [SerializeField] private TextMeshPro levelText = null;
    [SerializeField] private GameObject levelObj = null;

    private bool isBoughtHero;
    private bool active;

    [SerializeField]
    private GameObject selectedObj = null;

    private void Awake()
    {
        Selected(false);
    }


    public void Selected(bool selected)
    {
        selectedObj.SetActive(selected);
    }

    public void Setup(HeroDatabase heroDatabase)
    {
        this.heroDatabase = heroDatabase;

        // With null, the icon, level text, bought flag and hero data keep their earlier values and
        // are only hidden through Active.
        if (heroDatabase)
        {
            icon.sprite = heroDatabase.iconHeroInShop;

            levelText.text = StaticData.GetLevelHero(heroDatabase.typeHero).ToString();
            IsBoughtHero = StaticData.IsUnlockHero(heroDatabase.typeHero);
            LoadDataHero();
        }
        Active = heroDatabase;
    }

    public HeroData HeroData { get; private set; }
    void LoadDataHero()
    {
        // The path is the hero type name plus /Level1, e.g. "heroArcher/Level1".
        this.HeroData = Resources.Load<HeroData>(heroDatabase.typeHero.ToString() + "/Level1");
    }


    public bool IsBoughtHero
    {
        get
        {
            return isBoughtHero;
        }
        set
        {
            icon.material.SetFloat("_EffectAmount", value ? 0 : 1);


            isBoughtHero = value;
        }
    }

    public bool Active
    {
        get
        {
            return active;
        }
        set
        {
            icon.enabled = value;
            levelObj.SetActive(value);
            active = value;
        }
    }
}
