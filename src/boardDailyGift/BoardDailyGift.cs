/*
 * Runs the daily gift board from two saved values: a counter holding the next day to claim, and a
 * timestamp holding when that claim opens. Opening the board picks the week tab from the counter.
 * Setup then marks each gift item by comparing its day with the counter, and shows the current day
 * as not yet claimable while the wait lasts. Claiming raises the counter and moves the opening one
 * day ahead. It then updates the notification and refreshes the items.
 */
using System;
using System.Linq;
using UnityEngine;

namespace boardDailyGift
{
    public class BoardDailyGift : MonoBehaviour
    {
        [SerializeField] GiftItem_Base[] giftItems;

        [SerializeField] GameObject[] tabWeeks;
        [SerializeField] UIButton.ButtonAvatar[] maskTabs;
        [SerializeField] Tutorial_SelectRune tutorial_SelectRune;
        [SerializeField] Notification_BoardDailyGift notification_BoardDailyGift;

        public int tabWeek
        {
            set
            {
                for(int i = 0; i < tabWeeks.Length; i++)
                {
                    // value is a 1-based week; e.g. 2 shows the second tab with mask sprite 0 and
                    // gives every other tab sprite 1.
                    tabWeeks[i].SetActive((i == value - 1));
                    maskTabs[i].SetSprite((i == value - 1) ? 0 : 1);
                }
            }
        }

        /// <summary>
        /// The counter starts at 1 when nothing is saved.
        /// </summary>
        int dailyClaim
        { get { return SavePrefs.GetInt("DayClaimGift",1); } set { SavePrefs.SetInt("DayClaimGift", value); } }

        DateTime dateTimeNow
        {
            get { return DateTime.Now; }
        }

        /// <summary>
        /// Only calendar dates are compared, so a claim opens at the start of the stored day rather
        /// than at its exact time.
        /// </summary>
        bool canCollect { get { return dateTimeNow.Date >= timeClaim.Date; } }
        DateTime timeClaim
        {
            get
            {
                // With nothing saved, the fields of a default DateTime (year 1) are used, which is
                // always in the past, so the first claim is open at once.
                DateTime dafault = new DateTime();
                int year = SavePrefs.GetInt("TimeCollectedDailyGiftYear", dafault.Year);
                int month = SavePrefs.GetInt("TimeCollectedDailyGiftMonth", dafault.Month);
                int day = SavePrefs.GetInt("TimeCollectedDailyGiftDay", dafault.Day);
                int hour = SavePrefs.GetInt("TimeCollectedDailyGiftHour", dafault.Hour);
                int minute = SavePrefs.GetInt("TimeCollectedDailyGiftMinute", dafault.Minute);
                int second = SavePrefs.GetInt("TimeCollectedDailyGiftSecond", dafault.Second);

                return new DateTime(year, month, day, hour, minute, second);
            }
            set
            {
                SavePrefs.SetInt("TimeCollectedDailyGiftYear", value.Year);
                SavePrefs.SetInt("TimeCollectedDailyGiftMonth", value.Month);
                SavePrefs.SetInt("TimeCollectedDailyGiftDay", value.Day);
                SavePrefs.SetInt("TimeCollectedDailyGiftHour", value.Hour);
                SavePrefs.SetInt("TimeCollectedDailyGiftMinute", value.Minute);
                SavePrefs.SetInt("TimeCollectedDailyGiftSecond", value.Second);
            }
        }

        public void OnOpenBoard()
        {
            int temp = dailyClaim;
            // Days 1–7 give week 1, 8–14 week 2 and so on, capped at week 4; e.g. counter 15 gives
            // (14 / 7) + 1 = 3.
            int tab = Math.Min(((temp - 1) / 7) + 1, 4);
            tabWeek = tab;
            Setup();
        }

        public void AutoShow()
        {
            // The board also stays hidden on the first two maps and while the rune tutorial runs.
            if (CanClaim() && StaticData.mapCurrent > 2 && !tutorial_SelectRune.IsTutorial())
            {
                gameObject.SetActive(true);
                OnOpenBoard();
            }
        }
        public bool CanClaim()
        {
            bool canClaim = false;
            bool _canCollect = canCollect;
            int _dailyClaim = dailyClaim;
            for (int i = 0; i < giftItems.Length; i++)
            {
                // True when any item's day equals the counter and the wait is over; each pass ORs
                // with the earlier result.
                canClaim = (giftItems[i].day.CompareTo(_dailyClaim) == 0 && _canCollect) || canClaim;
            }
            return canClaim;
        }

        public void Setup()
        {
            bool _canCollect = canCollect;
            int _dailyClaim = dailyClaim;

            for (int i = 0; i < giftItems.Length; i++)
            {
                // The sign of the result marks the item as before, equal to or after the counter
                // day.
                giftItems[i].Collect = giftItems[i].day.CompareTo(_dailyClaim);

                if (giftItems[i].Collect == 0 && !_canCollect)
                {
                    // While the wait lasts, the current day is set to 1 so that it no longer reads
                    // as claimable.
                    giftItems[i].Collect = 1;
                }
            }
        }

        public void OnClaim()
        {
            dailyClaim++;
            // The next claim opens on the following calendar date, whatever the hour of this
            // claim.
            timeClaim = dateTimeNow.AddDays(1);

            notification_BoardDailyGift.CheckNotice();

            // Setup runs after the saved values change so that the items reflect the new counter
            // and wait.
            Setup();
            AudioManager.PlaySoundStatic("BoardDailyGift_Claim");
        }
    }
}
