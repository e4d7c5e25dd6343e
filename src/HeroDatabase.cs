/*
 * Hero asset for shop and UI: icons, name, price or product ID, skill visuals, prefab and voice.
 * The story is localized by "story-" plus the type name. A non-empty product ID marks an in-app
 * purchase, and an alpha-test hero opens only when the company name is "Test".
 */
using UnityEngine;

[CreateAssetMenu(menuName ="Hero/Hero Database")]
public class HeroDatabase : ScriptableObject
{
    public int indexShop;
    public hero.TypeHero typeHero;
    public Sprite largeIconHero;
    public Sprite iconHeroInShop;
    public string nameHero;
    public string describeHero;
    public string productId;
    public int costHero;
    public Sprite iconHero;
    public Sprite iconSkill1;
    public Sprite iconSkill2;
    public Sprite[] iconLargeSkills;
    public GameObject objSkill1;
    public GameObject objSkill2;

    public GameObject heroSource;
    public string voice;
    [SerializeField] bool alPhaTest = false;

    public string story
    {
        get
        {
            return language.LanguageManager.GetText("story-" + typeHero.ToString());
        }
    }

    public bool buyInApp => !string.IsNullOrEmpty(productId);
    public virtual bool open => !alPhaTest || Application.companyName == "Test";
}
