/*
 * Purchase popup for a rune. Setup sets the slider range to 1 through 10, and each slider change
 * updates the count, the total cost and the masks over the plus and minus buttons. When the player
 * can afford it, BuyRune spends crystals and adds to the owned count. Otherwise it offers to
 * switch the shop to tab 0. In both cases the popup closes.
 */
using language;
using rune;
using TMPro;
using UnityEngine;
using static language.LanguageManager;

public class PopupBuyRune : MonoBehaviour
{
    [SerializeField] private Slider slider;
    [SerializeField] private DetailRuneItem detailRuneItem;
    [SerializeField] private TextMeshPro countText;
    [SerializeField] private TextMeshPro costText;
    [SerializeField] private GameObject maskIncrease;
    [SerializeField] private GameObject maskDecrease;
    [SerializeField] private BoardNotice boardNotice;
    [SerializeField] private BoardConfirm boardConfirm;
    [SerializeField] private BoardShop boardShop;
    [SerializeField] private BoardShop_TabRune boardShop_TabRune;
    private RuneData runeData;
    private int countBuy;
    void Awake()
    {
        // Subscribing in Awake puts the handler in place before Setup sets the first value.
        slider.onChange += OnChangeValue;
    }
    public void Setup(RuneData runeData)
    {
        this.runeData = runeData;
        detailRuneItem.Setup(runeData);
        
        slider.maxValue = 10;
        slider.minValue = 1;
        slider.Value = 1;
    }
    public void ChangeCount(int value)
    {
        slider.Value += value;
    }

    void OnChangeValue(float value)
    {
        // The count is the truncated slider value, so 3 runes at price 20 show a cost of 60.
        countBuy = (int)value;
        DisplayValue(value);
        ActiveButton(value);
        DisplayCost();
    }

    void DisplayValue(float value)
    {
        countText.text = LanguageManager.GetText("countNumber") + " " + Extension.ForceColor(value.ToString(), Color.yellow) + "/" + slider.maxValue.ToString();
    }

    void DisplayCost()
    {
        costText.text = (runeData.price * countBuy).ToString();
    }

    void ActiveButton(float value)
    {
        // At 10 the increase button is masked, and at 1 the decrease button is masked.
        maskIncrease.SetActive(value == slider.maxValue);
        maskDecrease.SetActive(value == slider.minValue);
    }

    public void BuyRune()
    {
        if(countBuy * runeData.price <= StaticData.Crystals)
        {
            int ownPan = runeData.GetOwnRune();
            ownPan += countBuy;
            runeData.SetOwnRune(ownPan);

            MenuManager.Crystals -= countBuy * runeData.price;
            boardNotice.ShowInfo(LanguageManager.GetText("boughtSuccess"));
            // Redrawing the tab updates the owned counts shown in the grid.
            boardShop_TabRune.Setup();
        }
        else
        {
            boardConfirm.Confirm(LanguageManager.GetText("crystalsRequest"), () =>
            {
                boardShop.tabShop = 0;
            }, null);
        }
        gameObject.SetActive(false);
    }

    
}
