/*
 * Runs the lucky spin board. Spending a key picks a weighted random prize and credits it at once
 * through ItemSpin.Claim. LuckySpin then turns the wheel to that slice, the board highlights
 * slices as they pass, and the prize popup appears when rotation completes. Keys live in
 * StaticData.KeySpin and come from an hourly free claim, a rewarded video, an in-app purchase of
 * ten or a gem purchase. Key changes here go through the countKeySpin setter, which refreshes the
 * key label, the spin button mask and the notification badge.
 */
using com.ootii.Messages;
using rune;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using static Purchaser;

public class BoardSpin : MonoBehaviour
{
    private LuckySpin luckySpin;
    [SerializeField] private CountDownTime countDownTime;
    [SerializeField] private TextMeshPro countGemBuyKeyText;
    [SerializeField] private TextMeshPro countTimeText;
    [SerializeField] private GameObject maskButtonWatchVideo;
    [SerializeField] private GameObject maskButtonSpin;
    [SerializeField] private TextMeshPro countKeySpinText;
    [SerializeField] private Notification_BoardSpin notification_BoardSpin;
    [SerializeField] private ItemSpin[] itemSpins;
    private ItemSpin itemSpinOld;

    /// <summary>
    /// This maps each slice's integer angle to its item so the rotation callback can find the slice
    /// under the pointer. Two slices with the same integer angle would make Add throw.
    /// </summary>
    private Dictionary<int, ItemSpin> dicItemSpin = new Dictionary<int, ItemSpin>();
    private void Awake()
    {
        luckySpin = GetComponent<LuckySpin>();
    }
    private void Start()
    {
        for (int i = 0; i < itemSpins.Length; i++)
        {
            dicItemSpin.Add((int)itemSpins[i].angle, itemSpins[i]);
        }

        WatchAds.AddEventOnChangeVideoBasedReward(ActiveButtonWatchVideo);
        // The free claim starts locked until OnCountTimeComplete unlocks it, and the countdown's
        // default target is the current moment.
        CanGetFree = false;
        countDownTime.timeTargetDefault = DateTime.Now;
        countGemBuyKeyText.text = "<sprite=0> " + gemBuyKey.ToString();
    }
    private void OnEnable()
    {
        // Self-assignment re-runs the setter, so the label, button mask and badge match the saved
        // key count each time the board is enabled.
        countKeySpin = countKeySpin;
    }
    private void OnDestroy()
    {
        WatchAds.RemoveEventOnChangeVideoBasedReward(ActiveButtonWatchVideo);
    }
    public void OnCountTimeComplete()
    {
        CanGetFree = true;
        countTimeText.text = "Free";
    }
    private void ActiveButtonWatchVideo()
    {
        maskButtonWatchVideo.SetActive(!WatchAds.IsLoadedVideoReward());
    }
    private void ActiveButtonSpin(bool active)
    {
        maskButtonSpin.SetActive(!active);
    }
    private int countKeySpin
    {
        set
        {
            countKeySpinText.text = "<sprite=4> " + value.ToString();
            StaticData.KeySpin = value;
            // The spin button is masked when no keys remain.
            ActiveButtonSpin(value > 0);
            notification_BoardSpin.CheckNotice();
        }
        get
        {
            return StaticData.KeySpin;
        }
    }
    
    private bool canSpin
    {
        get
        {
            return countKeySpin > 0;
        }
    }
    public void Spin()
    {
        // A spin request is ignored while the wheel is still rotating, so one rotation cannot
        // consume two keys.
        if (canSpin && !luckySpin.IsRotate)
        {
            countKeySpin--;
            int indexSpinResult = 0;
            // Seeds act as cumulative weights over a 0 to 9999 roll. With seeds 5000, 3000 and
            // 2000, a roll of 6500 passes 5000 and stops at 8000, which selects index 1. If the
            // roll is not below the total of all seeds, index 0 is kept.
            int randomSeed = UnityEngine.Random.Range(0, 10000);
            int seed = 0;
            for (int i = 0; i < itemSpins.Length; i++)
            {
                seed += itemSpins[i].seed;
                if (randomSeed < seed)
                {
                    indexSpinResult = i;
                    break;
                }
            }
            ItemSpin itemSpin = itemSpins[indexSpinResult];
            // The reward is saved before rotation starts, so the callbacks below only refresh the
            // display and show the popup.
            itemSpin.Claim();
            luckySpin.SetAngle(itemSpin.angle);
            luckySpin.onComplete = ()=> {
                itemSpin.PopBonus();
                // Self-assignment refreshes the key display, which catches keys that Claim added
                // straight to StaticData. Gems and crystals are resynced from StaticData in the
                // same way.
                countKeySpin = countKeySpin;
                MenuManager.Gems = StaticData.Gems;
                MenuManager.Crystals = StaticData.Crystals;
                AudioManager.PlaySoundStatic("BoardDailyGift_Claim");
            };

            luckySpin.onRotate = (float angle) => {
                // The current angle snaps to its 30-degree slice centre: 100 degrees gives 100/30
                // = 3, times 30 = 90, plus 15 = 105. A slice whose integer angle is not such a
                // centre is never highlighted.
                int key = (int)(angle % 360) / 30 * 30+15;
                if (dicItemSpin.ContainsKey(key))
                {
                    // The highlight and the tick sound change only when the pointer enters a new
                    // slice.
                    if (itemSpinOld != dicItemSpin[key])
                    {
                        if (itemSpinOld != null)
                        {
                            itemSpinOld.HightLight(false);
                        }
                        dicItemSpin[key].HightLight(true);
                        itemSpinOld = dicItemSpin[key];
                        AudioManager.PlaySoundStatic("BoardSpin_Spin");
                    }
                }
            };
        }
    }
    [SerializeField] private GameObject maskGetFree;
    private bool canGetFree;
    private bool CanGetFree
    {
        get
        {
            return canGetFree;
        }
        set
        {
            // The mask over the free button mirrors the flag.
            maskGetFree.SetActive(!value);
            canGetFree = value;
        }
    }
    public void GetFreeKey()
    {
        if (CanGetFree)
        {
            countKeySpin += 1;
            // The next free key becomes available one hour from now.
            countDownTime.timeTarget = DateTime.Now.AddHours(1f);
            CanGetFree = false;
        }
    }
    public void WatchVideo()
    {
        WatchAds.WatchRewardVideo(() => {
            countKeySpin++;
        });
    }
    [SerializeField] private string idBuyKey;

    public void BuykeyInApp()
    {
        MenuManager.BuyProduct(idBuyKey, (string id) =>
        {
            // Ten keys are added only when the callback's id matches idBuyKey.
            if (id == idBuyKey)
            {
                countKeySpin += 10;
            }
        });
    }

    [SerializeField] private int gemBuyKey;
    private bool canBuyKeyByGems
    {
        get
        {
            return gemBuyKey <= StaticData.Gems;
        }
    }
    public void BuyKeyByGems()
    {
        if (canBuyKeyByGems)
        {
            MenuManager.Gems -= gemBuyKey;
            countKeySpin += 1;
        }
        else
        {
            // When gems are short, shop tab 0 opens instead.
            Menu_BoardManager.Instance.OpenBoardShop(0);
        }
    }
}
