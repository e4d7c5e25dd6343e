/*
 * Triggers the unlock-pet purchase offer by itself once, at scene start. It does so only when the
 * daily gift board is not showing, the pet can be bought and no rune tutorial is running.
 */
using UnityEngine;
using boardDailyGift;

public class UnlockPetAutoPopup : MonoBehaviour
{
    [SerializeField] BoardDailyGift boardDailyGift;
    [SerializeField] ButtonBuyOpenPet buttonBuyOpenPet;

    /// <summary>
    /// Saved in prefs as 0 or 1. Once true, it stops this popup from repeating and lets
    /// SalePackAutoPopup run.
    /// </summary>
    public static bool show
    {
        get
        {
            return SavePrefs.GetInt("ShowPopBoardUnlockPet", 0) == 1;
        }
        set
        {
            SavePrefs.SetInt("ShowPopBoardUnlockPet", value ? 1 : 0);
        }
    }
    void Start()
    {
        if (!boardDailyGift.canShow && StaticData.canBuyOpenPet && !show && !Tutorial_SelectRune.IsTutorial())
        {
            buttonBuyOpenPet.BuyOpenPet();
            show = true;
        }
    }
}
