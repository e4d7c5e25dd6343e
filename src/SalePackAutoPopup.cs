/*
 * Opens the sale pack board at scene start when four conditions hold. The unlock-pet popup must
 * already have been shown, the pack must be buyable, no rune tutorial may be running, and the
 * saved next-popup time must have passed. After opening, it saves a new time four hours later as
 * JSON in prefs.
 */
using com.ootii.Messages;
using System;
using UnityEngine;

public class SalePackAutoPopup : MonoBehaviour
{
    private bool canPop
    {
        get
        {
            return DateTime.Now > timePop;
        }
    }
    private DateTime timePop
    {
        get
        {
            if (PlayerPrefs.HasKey("TimeSalePackAutoPopup"))
            {
                return JsonParse.FromJson<DateTime>(SavePrefs.GetString("TimeSalePackAutoPopup", ""));
            }
            // With no saved time the earliest possible DateTime is returned, so the first check
            // always passes.
            return default(DateTime);
        }
        set
        {
            string json = JsonParse.ToJson(value);
            SavePrefs.SetString("TimeSalePackAutoPopup", json);
        }
    }
    void Start()
    {
        if (UnlockPetAutoPopup.show && StaticData.canBuySalePack && !Tutorial_SelectRune.IsTutorial() && canPop)
        {
            Menu_BoardManager.Instance.OpenBoardSalePack();
            timePop = DateTime.Now.AddHours(4);
        }
    }
}
