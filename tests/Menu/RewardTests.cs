/*
 * Checks the menu's two reward boards through their own classes. The daily gift tests build a
 * BoardDailyGift with week tabs, a notification carrying a badge, and gem gifts. They steer it
 * only by writing the prefs it reads: the day index "DayClaimGift" and the next claim time, split
 * over six keys. The quest tests build a BoardQuest whose single page fills a list from copies of
 * one template row; Rows reads that list back in on-screen order. Tests that check StaticData.Gems
 * create the menu's MenuManager first.
 */
using System;
using System.Collections.Generic;
using boardDailyGift;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests.Menu
{
    public class RewardTests : MenuTest
    {
        // Daily gift board: four week tabs, one gem gift per day given (day d pays 10·d gems).
        BoardDailyGift DailyGift(out GiftItem_Gems[] gifts, out GameObject badge, params int[] days)
        {
            BoardDailyGift board = MakeInactive<BoardDailyGift>();
            GameObject[] tabs = new GameObject[4];
            UIButton.ButtonAvatar[] masks = new UIButton.ButtonAvatar[4];
            for (int i = 0; i < 4; i++)
            {
                // Every week tab starts hidden; opening the board is expected to leave exactly one
                // of them shown.
                tabs[i] = Child(board, "week" + (i + 1), false);
                masks[i] = Avatar(board, "tab" + (i + 1), "normal", "selected");
            }
            Set(board, "tabWeeks", tabs);
            Set(board, "maskTabs", masks);
            Set(board, "tutorial_SelectRune", MakeInactive<Tutorial_SelectRune>());

            // The notification is linked to the board and its badge before it is activated; the
            // first test expects the badge on after one tick.
            Notification_BoardDailyGift notification = MakeInactive<Notification_BoardDailyGift>();
            badge = Child(notification, "badge", false);
            Set(notification, "boardDailyGift", board);
            Set(notification, "noticeObj", badge);
            notification.gameObject.SetActive(true);
            Set(board, "notification_BoardDailyGift", notification);

            BoardNotice notice = Notice();
            // gifts keeps the order of days, so gifts[i] is the gift for days[i]. All the gifts
            // share one notice board.
            gifts = new GiftItem_Gems[days.Length];
            for (int i = 0; i < days.Length; i++)
            {
                GiftData data = ScriptableObject.CreateInstance<GiftData>();
                data.count = 10 * days[i];
                gifts[i] = Gift<GiftItem_Gems>(board, notice, days[i], data);
            }
            Set(board, "giftItems", (GiftItem_Base[])gifts);
            return board;
        }

        /// <summary>
        /// Wires one gift item under the board with its day, data, day and count texts, hint and
        /// collected markers, and its links back to the board and the notice. The constraint lets
        /// the same helper build both gem gifts and item gifts.
        /// </summary>
        static T Gift<T>(BoardDailyGift board, BoardNotice notice, int day, GiftData data) where T : GiftItem_HasNumber
        {
            T gift = Child(board, "day" + day).AddComponent<T>();
            gift.day = day;
            Set(gift, "giftData", data);
            Set(gift, "dayText", Text(gift, "day"));
            Set(gift, "countText", Text(gift, "count"));
            Set(gift, "hintObj", Child(gift, "hint"));
            Set(gift, "collectedObj", Child(gift, "collected"));
            Set(gift, "boardDaily", board);
            return Set(gift, "boardNotice", notice);
        }

        /// <summary>
        /// Writes the time from which the next daily gift may be claimed, one pref per field from
        /// year to second. Tests move this time back or forward instead of waiting for the clock.
        /// </summary>
        static void SaveNextClaim(DateTime time)
        {
            SavePrefs.SetInt("TimeCollectedDailyGiftYear", time.Year);
            SavePrefs.SetInt("TimeCollectedDailyGiftMonth", time.Month);
            SavePrefs.SetInt("TimeCollectedDailyGiftDay", time.Day);
            SavePrefs.SetInt("TimeCollectedDailyGiftHour", time.Hour);
            SavePrefs.SetInt("TimeCollectedDailyGiftMinute", time.Minute);
            SavePrefs.SetInt("TimeCollectedDailyGiftSecond", time.Second);
        }

        [Fact]
        public void AutoShownGiftOfTheDayIsClaimedOnce()
        {
            Menu();
            StaticData.mapCurrent = 3;
            BoardDailyGift board = DailyGift(out GiftItem_Gems[] gifts, out GameObject badge, 1, 2);
            Engine.Tick();
            Assert.True(badge.activeSelf);

            board.AutoShow();
            Assert.True(board.gameObject.activeSelf);
            Assert.True(Get<GameObject[]>(board, "tabWeeks")[0].activeSelf);
            // Day 2 cannot be claimed ahead of day 1, so gems stay 0. Day 1 then pays 10, and the
            // repeat clicks on day 1 and day 2 pay nothing, leaving 10.
            gifts[1].ClickClaim();
            Assert.Equal(0, StaticData.Gems);
            gifts[0].ClickClaim();
            gifts[0].ClickClaim();
            gifts[1].ClickClaim();

            Assert.Equal(10, StaticData.Gems);
            // After the claim the day index reads 2. Collect reads -1 for the claimed gift and 1
            // for a gift not yet due.
            Assert.Equal(2, SavePrefs.GetInt("DayClaimGift", 1));
            Assert.False(badge.activeSelf);
            Assert.Equal(-1, gifts[0].Collect);
            Assert.Equal(1, gifts[1].Collect);

            // A day later the board, opened again, pays the next day's gift once.
            SaveNextClaim(DateTime.Now.AddDays(-1));
            board.OnOpenBoard();
            // With the next claim time moved to yesterday, day 2's gift pays 20 once: 10 + 20 =
            // 30.
            gifts[1].ClickClaim();
            gifts[1].ClickClaim();
            Assert.Equal(30, StaticData.Gems);
        }

        // A claim saves the next claim time as now + 1 day, and only the calendar date is compared.
        [Theory]
        [InlineData(-1, 12, true)]
        [InlineData(0, 23, true)]
        [InlineData(1, 0, false)]
        public void GiftIsClaimableFromTheCalendarDateAfterTheLastClaim(int days, int hour, bool claimable)
        {
            Menu();
            // The saved time is today plus days, at hour:00, or at 23:59 when hour is 23. In the
            // 23:59 case the time may still lie ahead, but its date is today, so the gift is
            // expected to be claimable.
            SaveNextClaim(DateTime.Now.Date.AddDays(days).AddHours(hour).AddMinutes(hour == 23 ? 59 : 0));
            BoardDailyGift board = DailyGift(out GiftItem_Gems[] gifts, out _, 1);

            // CanClaim and the real payout must agree: 10 gems for day 1's gift, or none.
            Assert.Equal(claimable, board.CanClaim());
            board.OnOpenBoard();
            gifts[0].ClickClaim();
            Assert.Equal(claimable ? 10 : 0, StaticData.Gems);
        }

        [Theory]
        [InlineData(1, 1, 0)]
        [InlineData(7, 1, -1)]
        [InlineData(8, 2, 1)]
        [InlineData(29, 4, -1)]
        [InlineData(30, 4, 2)]
        public void DayIndexPicksTheWeekTabAndTheClaimableGift(int dayClaim, int tab, int claimable)
        {
            // No claim time is saved, so from case to case only the day index differs. Gifts sit
            // on days 1, 8 and 30; for example, dayClaim 8 shows tab 2 and makes gifts[1] the
            // claimable one.
            SavePrefs.SetInt("DayClaimGift", dayClaim);
            BoardDailyGift board = DailyGift(out GiftItem_Gems[] gifts, out _, 1, 8, 30);

            board.OnOpenBoard();

            GameObject[] tabs = Get<GameObject[]>(board, "tabWeeks");
            // Exactly one tab is active: tab 1 for days 1 and 7, tab 2 for day 8, and tab 4 for
            // both 29 and 30.
            for (int i = 0; i < tabs.Length; i++) Assert.Equal(i == tab - 1, tabs[i].activeSelf);
            Assert.Equal(claimable >= 0, board.CanClaim());
            // Collect is expected to be 0 for the gift whose day equals dayClaim, -1 for earlier
            // days and 1 for later ones. For dayClaim 8 the three gifts read -1, 0 and 1; for
            // dayClaim 7 they read -1, 1 and 1.
            for (int i = 0; i < gifts.Length; i++)
                Assert.Equal(i == claimable ? 0 : gifts[i].day < dayClaim ? -1 : 1, gifts[i].Collect);
        }

        [Fact]
        public void ItemGiftLoadsItsItemAndAddsItOnClaim()
        {
            // No gem gifts are built; the item gift is made alone and set as the board's only
            // gift.
            BoardDailyGift board = DailyGift(out _, out _);
            GiftData data = ScriptableObject.CreateInstance<GiftData>();
            data.typeItem = TypeItem.bomb;
            data.count = 2;
            GiftItem_Items gift = Gift<GiftItem_Items>(board, Notice(), 1, data);
            Set(gift, "icon", Renderer(gift));
            Set(board, "giftItems", new GiftItem_Base[] { gift });

            Call(gift, "Start"); // as the engine does, but a missing "Itembomb" asset throws here instead of being logged
            // A count of 2 bombs shows as "2" and, once claimed, leaves 2 bombs owned.
            Assert.Equal("2", Get<TextMeshPro>(gift, "countText").text);
            board.Setup();
            gift.ClickClaim();
            Assert.Equal(2, StaticData.GetOwnItem(TypeItem.bomb));
        }

        // Quest board: its first page, listing the shipped quests under Resources "Quest/Page1" as pooled rows
        // (kill 100 enemies for 20 gems, then the hero, map and item quests).
        BoardQuest QuestBoard(out Transform list, out GameObject pageBadge)
        {
            BoardQuest board = MakeInactive<BoardQuest>();
            // Only tab 1 gets a QuestPage; tab 2 stays an empty object.
            GameObject[] tabs = { Child(board, "tab1", false), Child(board, "tab2", false) };
            Set(board, "tabQuests", tabs);
            Set(board, "buttonTabs", new[] { Avatar(board, "button1", "normal", "selected"), Avatar(board, "button2", "normal", "selected") });
            Set(board, "noticeObj", Child(board, "badge", false));

            // The template row sits outside list and stays inactive; the page is expected to place
            // active copies of it under list.
            ItemQuest row = MakeInactive<ItemQuest>("row");
            foreach (string text in new[] { "rankText", "nameQuestText", "progressText", "bonusText" })
                Set(row, text, Text(row, text));
            Set(row, "bar", Child(row, "bar"));
            Set(row, "maskClaim", Child(row, "mask"));
            Set(row, "colClaim", Child(row, "claim").AddComponent<BoxCollider2D>());
            Set(row, "boardNotice", Notice());
            Set(row, "iconVideo", Child(row, "video", false));

            QuestPage page = tabs[0].AddComponent<QuestPage>();
            list = Child(page, "list").transform;
            pageBadge = Child(page, "badge", false);
            Set(page, "path", "Quest/Page1");
            Set(page, "listItemObj", list);
            Set(page, "itemQuestSource", row.gameObject);
            Set(page, "content", Child(page, "content"));
            Set(page, "noticeObj", pageBadge);
            Set(page, "boardQuest", board);
            Set(board, "questPages", new[] { page });
            return board;
        }

        /// <summary>
        /// Collects the active children of list and orders them top to bottom. The y comparison is
        /// negated so that higher rows come first. Inactive children are left out, so rows the page
        /// has hidden are not counted.
        /// </summary>
        static List<ItemQuest> Rows(Transform list)
        {
            List<ItemQuest> rows = new List<ItemQuest>();
            for (int i = 0; i < list.childCount; i++)
            {
                if (list.GetChild(i).gameObject.activeSelf) rows.Add(list.GetChild(i).GetComponent<ItemQuest>());
            }
            rows.Sort((a, b) => a.transform.localPosition.y.CompareTo(b.transform.localPosition.y) * -1);
            return rows;
        }

        [Fact]
        public void CompletedQuestPaysItsBonusThenTheVideoBonusAndLeavesTheList()
        {
            Menu();
            // 100 kills meets the target of the first quest, which asks for 100.
            SavePrefs.SetInt("CountKillEnemies", 100);
            BoardQuest board = QuestBoard(out Transform list, out GameObject pageBadge);
            // The quest board is opened through the board manager, as the menu does; the theory
            // below opens it directly instead.
            Menu_BoardManager manager = MakeInactive<Menu_BoardManager>();
            Set(manager, "boardQuest", board.gameObject);
            manager.gameObject.SetActive(true);

            manager.OpenBoardQuest();
            List<ItemQuest> rows = Rows(list);
            Assert.Equal(4, rows.Count);
            Assert.True(pageBadge.activeSelf);
            Assert.True(rows[0].CanClaim);
            rows[0].Claim();
            // The quest's own bonus takes gems from 0 to 20; the video claim adds another 20,
            // making 40.
            Assert.Equal(20, StaticData.Gems);
            rows[0].Claim(); // the offered video, watched to the end
            Assert.Equal(40, StaticData.Gems);

            // The paid quest leaves the list, so 4 rows become 3 and the hero quest moves to the
            // top.
            rows = Rows(list);
            Assert.Equal(3, rows.Count);
            Assert.Equal("1/3", Get<TextMeshPro>(rows[0], "progressText").text); // the archer of 3 heroes
            // With nothing left to claim, both the page's badge and the board's badge are expected
            // to turn off.
            Assert.False(pageBadge.activeSelf);
            Assert.False(Get<GameObject>(board, "noticeObj").activeSelf);
        }

        [Theory]
        [InlineData(100, false, true, true)]
        [InlineData(250, false, true, true)]
        [InlineData(99, false, true, false)]
        [InlineData(100, true, false, false)]
        public void QuestIsOfferedUntilClaimedAndPaysOnlyAtItsTarget(int progress, bool claimed, bool listed, bool claimable)
        {
            // 100 and 250 kills both meet the target and pay 20, while 99 is listed but pays
            // nothing. With the claim flag saved, the row is dropped, so rows[0] is another quest
            // and the claim pays 0.
            Menu();
            SavePrefs.SetInt("CountKillEnemies", progress);
            // This pref marks the 100-kill quest as already claimed.
            if (claimed) SavePrefs.SetInt("questKillEnemiesCount100Claim", 1);
            BoardQuest board = QuestBoard(out Transform list, out _);
            board.gameObject.SetActive(true);

            board.OnOpenBoardQuest();
            List<ItemQuest> rows = Rows(list);
            Assert.Equal(listed ? 4 : 3, rows.Count);
            rows[0].Claim();
            Assert.Equal(claimable ? 20 : 0, StaticData.Gems);
        }
    }
}
