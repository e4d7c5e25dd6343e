/*
 * Sells two beginner in-app packs through MenuManager.BuyProduct and credits crystals, gems and
 * consumable items in the purchase callback. A credited purchase marks the beginner pack as
 * bought, hides its menu button and closes this board. At start the board's countdown gets a
 * default target three days ahead.
 */
using System;
using TMPro;
using UnityEngine;
using static Purchaser;

public class BoardBeginerPack : MonoBehaviour
{
    [SerializeField] private GameObject buttonBeginerPack;
    [SerializeField] private CountDownTime countDownTime;
    public void BuyPack1()
    {
        string id = "beginner.pack1.of.60";
        // The callback receives the bought product id, and rewards are granted only when it equals
        // the requested id.
        MenuManager.BuyProduct(id, (string productID) =>
        {
            if (id == productID)
            {
                MenuManager.Crystals += 500;
                MenuManager.Gems += 6000;

                // Each item grant reads the current owned count and writes it back increased. Pack
                // 1 adds 2 freeze, 2 air balloon and 1 meteors.
                int index = (int)TypeItem.freeze;
                int count = StaticData.GetOwnItem((TypeItem)index);
                StaticData.SetOwnItem((TypeItem)index, count + 2);

                index = (int)TypeItem.airBalloon;
                count = StaticData.GetOwnItem((TypeItem)index);
                StaticData.SetOwnItem((TypeItem)index, count + 2);


                index = (int)TypeItem.meteors;
                count = StaticData.GetOwnItem((TypeItem)index);
                StaticData.SetOwnItem((TypeItem)index, count + 1);
                OnBuySuccess();
            }
        });
    }
    public void BuyPack2()
    {
        string id = "beginner.pack2.of.75";
        MenuManager.BuyProduct(id, (string productID) =>
        {
            if (id == productID)
            {
                // Pack 2 grants 1000 crystals, 12000 gems, 5 freeze, 5 air balloon, 2 meteors and
                // 1 bomb.
                MenuManager.Crystals += 1000;
                MenuManager.Gems += 12000;

                int index = (int)TypeItem.freeze;
                int count = StaticData.GetOwnItem((TypeItem)index);
                StaticData.SetOwnItem((TypeItem)index, count + 5);

                index = (int)TypeItem.airBalloon;
                count = StaticData.GetOwnItem((TypeItem)index);
                StaticData.SetOwnItem((TypeItem)index, count + 5);


                index = (int)TypeItem.meteors;
                count = StaticData.GetOwnItem((TypeItem)index);
                StaticData.SetOwnItem((TypeItem)index, count + 2);


                index = (int)TypeItem.bomb;
                count = StaticData.GetOwnItem((TypeItem)index);
                StaticData.SetOwnItem((TypeItem)index, count + 1);
                OnBuySuccess();
            }
        });
    }
    public void OnBuySuccess()
    {
        // This flag is what BeginerPackAutoPopup and ButtonBeginerPack check to stop offering the
        // pack.
        StaticData.buyBeginer = true;
        buttonBeginerPack.SetActive(false);
        gameObject.SetActive(false);
    }
    private void Start()
    {
        // This runs on every Start and resets the default target to three days from the current
        // moment.
        countDownTime.timeTargetDefault = DateTime.Now.AddDays(3);
    }
}
