/*
 * Opens the beginner pack board by itself at scene start, at most once per calendar day. It does
 * so only while the pack is unbought and still buyable and no rune tutorial is running.
 */
using com.ootii.Messages;
using System;
using UnityEngine;

public class BeginerPackAutoPopup : MonoBehaviour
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
            if (PlayerPrefs.HasKey("TimeBeginerPackAutoPopup"))
            {
                return JsonParse.FromJson<DateTime>(SavePrefs.GetString("TimeBeginerPackAutoPopup",""));
            }
            // A missing key gives default(DateTime), the earliest possible value, so the first
            // check passes.
            return default(DateTime);
        }
        set
        {
            string json = JsonParse.ToJson(value);
            SavePrefs.SetString("TimeBeginerPackAutoPopup", json);
        }
    }
    void Start()
    {
        if (!StaticData.buyBeginer && !Tutorial_SelectRune.IsTutorial() && StaticData.canBuyBeginer && canPop)
        {
            Menu_BoardManager.Instance.OpenBoardBeginerPack();
            // The next allowed time is the next midnight, not now plus 24 hours: a popup at 23:00
            // allows another one an hour later.
            timePop = DateTime.Now.Date.AddDays(1);
        }
    }
}
