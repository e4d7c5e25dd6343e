/*
 * Lets the player sell copies of one rune. Setup caps a slider at the copies not placed on any
 * rune board, and slider changes update the count, the cost and the button masks. SellRune lowers
 * the saved count, pays gems and refreshes the bag. Setup must run before SellRune, which uses its
 * runeData and the countSell kept by OnChangeValue.
 */
using TMPro;
using UnityEngine;
using rune;
using language;
using UnityEngine.UI;
public class PopupSell : MonoBehaviour
{
    [SerializeField]
    private Slider sliderSell;
    [SerializeField]
    private DetailRuneItem detailRuneItem;
    [SerializeField]
    private TextMeshPro ownText;
    [SerializeField]
    private TextMeshPro priceText;
    [SerializeField]
    private TextMeshPro countText;
    [SerializeField]
    private TextMeshPro costText;
    [SerializeField]
    private GameObject maskIncrease;
    [SerializeField]
    private GameObject maskDecrease;
    [SerializeField]
    private BoardNotice boardNotice;
    [SerializeField]
    private BoardBag_Rune boardBag_Rune;

    private void Awake()
    {
        sliderSell.onChange += OnChangeValue;
    }

    RuneData runeData;
    public void Setup(RuneData runeData)
    {
        this.runeData = runeData;
        int countBag = runeData.GetOwnRune();
        int countUsed = runeData.GetAllUsedRune();
        // Used copies are the largest count on any single board (see GetAllUsedRune), so 5 owned
        // and 2 used leaves 3 to sell.
        int countOwn = countBag - countUsed;
        detailRuneItem.Setup(runeData);
        ownText.text = LanguageManager.GetText("ownNormal") + " " + countOwn.ToString().ForceColor(Color.green);
        priceText.text = LanguageManager.GetText("price") + " <sprite=0> " + runeData.costSell.ToString().ForceColor(Color.green);
        sliderSell.maxValue = countOwn;
        sliderSell.minValue = 1;
        sliderSell.Value = 1;
    }
    public void ChangeCount(int value)
    {
        sliderSell.Value += value;
    }
    private void OnChangeValue(float value)
    {
        countSell = (int)value;
        DisplayValue(value);
        ActiveButton(value);
        DisplayCost();
    }
    private void DisplayValue(float value)
    {
        countText.text = LanguageManager.GetText("countNumber") + " " + value.ToString().ForceColor(Color.yellow) + "/" + sliderSell.maxValue;
    }
    private void DisplayCost()
    {
        costText.text = LanguageManager.GetText("allPrice") + " <sprite=0> " + (runeData.costSell * countSell).ToString().ForceColor(Color.green);
    }
    private void ActiveButton(float value)
    {
        // The masks cover the increase button at the top of the range and the decrease button at
        // 1.
        maskIncrease.SetActive(value == sliderSell.maxValue);
        maskDecrease.SetActive(value == sliderSell.minValue);
    }
    public void SellRune()
    {
        int ownRune = runeData.GetOwnRune();
        ownRune -= countSell;
        runeData.SetOwnRune(ownRune);
        // Payment is count times costSell, so 3 runes priced 10 give 3 * 3 = 9 gems.
        MenuManager.Gems += countSell * runeData.costSell;
        boardNotice.ShowInfo(LanguageManager.GetText("soldSuccess"), 1f);
        boardBag_Rune.OnOpenTab();
        gameObject.SetActive(false);
    }
    int countSell;
}
