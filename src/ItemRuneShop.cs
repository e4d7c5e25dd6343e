/*
 * One rune in the shop grid. Setup stores the RuneData that BoardShop_TabRune later hands to the
 * buy popup, fills the detail view, and shows the owned count in white and the price with sprite
 * 3.
 */
using language;
using rune;
using TMPro;
using UnityEngine;

public class ItemRuneShop : MonoBehaviour
{
    [SerializeField] private DetailRuneItem detailRuneItem;
    [SerializeField] private TextMeshPro ownText;
    [SerializeField] private TextMeshPro costText;
    private RuneData runeData;
    public RuneData RuneData
    {
        get
        {
            return runeData;
        }
    }

    public void Setup(RuneData runeData)
    {
        this.runeData = runeData;
        detailRuneItem.Setup(runeData);

        ownText.text = LanguageManager.GetText("own") + " " + Extension.ForceColor(runeData.GetOwnRune().ToString(), Color.white);
        costText.text = "<sprite=3> " + runeData.price.ToString();
    }
}
