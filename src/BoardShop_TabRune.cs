/*
 * Shows the rune tab of the shop. RunCache loads the RuneData assets, sorts them by typeRune and
 * picks level 1. Each later level change rebuilds a four-column grid of pooled items for the runes
 * of that level, and clicking buy on an item opens PopupBuyRune. Setup reads runeDatas, which is
 * loaded by RunCache.
 */
using rune;
using System.Collections.Generic;
using UnityEngine;
using static language.LanguageManager;

/// <summary>
/// Giao diện tab Riêng trong tab phụ của cửa hàng
/// </summary>
public class BoardShop_TabRune : MonoBehaviour, ITab
{
    private RuneData[] runeDatas;
    /// <summary>
    /// Filter used by IsSameRune, and while the list is empty every rune passes.
    /// </summary>
    private List<string> property = new List<string>();
    [SerializeField] private SpriteRenderer[] iconButtonLevel;
    private int levelRune;
    public int LevelRune
    {
        get
        {
            return levelRune;
        }
        set
        {
            levelRune = value;
            // The setter rebuilds the grid on every assignment, even to the same level. It lights
            // the button at index value - 1, so level 1 lights the first button and greys the
            // others to half brightness.
            Setup();
            for (int i = 0; i < iconButtonLevel.Length; i++)
            {
                iconButtonLevel[i].color = i == value - 1 ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1);
            }
        }
    }
    [SerializeField] private GameObject runeItemSource;
    [SerializeField] private Transform listRuneParent;
    [SerializeField] private GameObject content;
    [SerializeField] private GameObject bg;
    private List<GameObject> listRune = new List<GameObject>();
    [SerializeField] private PopupBuyRune popupBuyRune;

    public void OnOpenTab()
    {
        LevelRune = 1;
    }

    public void RunCache()
    {
        LoadRune();
        LevelRune = 1;
    }

    private void LoadRune()
    {
        runeDatas = Resources.LoadAll<RuneData>("");
        List<RuneData> runes = new List<RuneData>(runeDatas);
        runes.Sort(delegate (RuneData x, RuneData y)
        {
            return x.typeRune.CompareTo(y.typeRune);
        });
        runeDatas = runes.ToArray();
    }

    public void Setup()
    {
        // Hiding every pooled item first means items left over from the previous level do not stay
        // visible when fewer runes match.
        for (int i = 0; i < listRune.Count; i++)
        {
            listRune[i].SetActive(false);
        }

        Vector2 spacing = new Vector2(5, 6);
        int column = 4;
        int count = 0;
        for (int i = 0; i < runeDatas.Length; i++)
        {
            RuneData runeData = runeDatas[i];
            if(runeData.levelRun == levelRune && IsSameRune(runeData))
            {
                GameObject obj = StaticFunc.PoolingObj(listRune, runeItemSource);
                obj.SetActive(true);
                obj.transform.SetParent(listRuneParent);
                obj.transform.localScale = Vector3.one;
                // The sixth match (count 5) lands in column 1, row 1, at position (5, -6).
                obj.transform.localPosition = new Vector3(count % column * spacing.x, - spacing.y * (count / column), 0);

                obj.GetComponent<ItemRuneShop>().Setup(runeData);
                count++;
            }
        }
        
        Vector3 scale = content.transform.localScale;
        // With 5 matches there are 5 / 4 + 1 = 2 rows, giving 6 * 2 / 0.64 + 1 = 19.75, and the
        // result is never smaller than the background height.
        scale.y = spacing.y * (count / column + 1) / 0.64f + 1;
        scale.y = Mathf.Max(scale.y, bg.transform.localScale.y);
        content.transform.localScale = scale;
        Vector3 localPos = content.transform.localPosition;
        // Moving down by 0.32 per unit of scale shifts the content lower as it grows taller.
        localPos.y = 4.5f - 0.32f * content.transform.localScale.y;
        content.transform.localPosition = localPos;
    }

    public bool IsSameRune(RuneData runeData)
    {
        List<string> listProperty = runeData.GetListProperty();
        for (int i = 0; i < property.Count; i++)
        {
            if (!listProperty.Contains(property[i]))
                return false;
        }
        return true;
    }

    public void ClickBuy(ItemRuneShop itemRuneShop)
    {
        popupBuyRune.gameObject.SetActive(true);
        popupBuyRune.Setup(itemRuneShop.RuneData);
    }
}
