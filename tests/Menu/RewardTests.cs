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
                tabs[i] = Child(board, "week" + (i + 1), false);
                masks[i] = Avatar(board, "tab" + (i + 1), "normal", "selected");
            }
            Set(board, "tabWeeks", tabs);
            Set(board, "maskTabs", masks);
            Set(board, "tutorial_SelectRune", MakeInactive<Tutorial_SelectRune>());

            Notification_BoardDailyGift notification = MakeInactive<Notification_BoardDailyGift>();
            badge = Child(notification, "badge", false);
            Set(notification, "boardDailyGift", board);
            Set(notification, "noticeObj", badge);
            notification.gameObject.SetActive(true);
            Set(board, "notification_BoardDailyGift", notification);

            BoardNotice notice = Notice();
            gifts = new GiftItem_Gems[days.Length];
            for (int i = 0; i < days.Length; i++)
            {
                GiftItem_Gems gift = Child(board, "day" + days[i]).AddComponent<GiftItem_Gems>();
                GiftData data = ScriptableObject.CreateInstance<GiftData>();
                data.count = 10 * days[i];
                gift.day = days[i];
                Set(gift, "giftData", data);
                Set(gift, "dayText", Text(gift, "day"));
                Set(gift, "countText", Text(gift, "count"));
                Set(gift, "hintObj", Child(gift, "hint"));
                Set(gift, "collectedObj", Child(gift, "collected"));
                Set(gift, "boardDaily", board);
                Set(gift, "boardNotice", notice);
                gifts[i] = gift;
            }
            Set(board, "giftItems", (GiftItem_Base[])gifts);
            return board;
        }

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
            gifts[1].ClickClaim();
            Assert.Equal(0, StaticData.Gems);
            gifts[0].ClickClaim();
            gifts[0].ClickClaim();
            gifts[1].ClickClaim();

            Assert.Equal(10, StaticData.Gems);
            Assert.Equal(2, SavePrefs.GetInt("DayClaimGift", 1));
            Assert.False(badge.activeSelf);
            Assert.Equal(-1, gifts[0].Collect);
            Assert.Equal(1, gifts[1].Collect);

            // A day later the board, opened again, pays the next day's gift once.
            SaveNextClaim(DateTime.Now.AddDays(-1));
            board.OnOpenBoard();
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
            SaveNextClaim(DateTime.Now.Date.AddDays(days).AddHours(hour).AddMinutes(hour == 23 ? 59 : 0));
            BoardDailyGift board = DailyGift(out GiftItem_Gems[] gifts, out _, 1);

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
            SavePrefs.SetInt("DayClaimGift", dayClaim);
            BoardDailyGift board = DailyGift(out GiftItem_Gems[] gifts, out _, 1, 8, 30);

            board.OnOpenBoard();

            GameObject[] tabs = Get<GameObject[]>(board, "tabWeeks");
            for (int i = 0; i < tabs.Length; i++) Assert.Equal(i == tab - 1, tabs[i].activeSelf);
            Assert.Equal(claimable >= 0, board.CanClaim());
            for (int i = 0; i < gifts.Length; i++)
                Assert.Equal(i == claimable ? 0 : gifts[i].day < dayClaim ? -1 : 1, gifts[i].Collect);
        }

        // Quest board: one page listing the quests under Resources "Quest/Battle" as pooled rows.
        BoardQuest QuestBoard(out Transform list, out GameObject pageBadge)
        {
            BoardQuest board = MakeInactive<BoardQuest>();
            GameObject[] tabs = { Child(board, "tab1", false), Child(board, "tab2", false) };
            Set(board, "tabQuests", tabs);
            Set(board, "buttonTabs", new[] { Avatar(board, "button1", "normal", "selected"), Avatar(board, "button2", "normal", "selected") });
            Set(board, "noticeObj", Child(board, "badge", false));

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
            Set(page, "path", "Quest/Battle");
            Set(page, "listItemObj", list);
            Set(page, "itemQuestSource", row.gameObject);
            Set(page, "content", Child(page, "content"));
            Set(page, "noticeObj", pageBadge);
            Set(page, "boardQuest", board);
            Set(board, "questPages", new[] { page });
            return board;
        }

        static void Quest(string name, string keyFollow, int max, int bonus, string typeBonus)
        {
            QuestDataBattle quest = ScriptableObject.CreateInstance<QuestDataBattle>();
            quest.name = name;
            quest.questKey = "quest" + keyFollow;
            quest.max = max;
            quest.typeBonus = typeBonus;
            Set(quest, "bonus", bonus);
            Set(quest, "keyFollow", keyFollow);
            Resources.Register("Quest/Battle/" + name, quest);
        }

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
            Quest("Quest1", "KillCount", 10, 20, "gem");
            Quest("Quest2", "WinCount", 5, 30, "crystal");
            SavePrefs.SetInt("KillCount", 10);
            BoardQuest board = QuestBoard(out Transform list, out GameObject pageBadge);
            Menu_BoardManager manager = MakeInactive<Menu_BoardManager>();
            Set(manager, "boardQuest", board.gameObject);
            manager.gameObject.SetActive(true);

            manager.OpenBoardQuest();
            List<ItemQuest> rows = Rows(list);
            Assert.Equal(2, rows.Count);
            Assert.True(pageBadge.activeSelf);
            Assert.True(rows[0].CanClaim);
            rows[0].Claim();
            Assert.Equal(20, StaticData.Gems);
            rows[0].Claim(); // the offered video, watched to the end
            Assert.Equal(40, StaticData.Gems);

            rows = Rows(list);
            Assert.Single(rows);
            Assert.Equal("0/5", Get<TextMeshPro>(rows[0], "progressText").text);
            Assert.False(pageBadge.activeSelf);
            Assert.False(Get<GameObject>(board, "noticeObj").activeSelf);
        }

        [Theory]
        [InlineData(10, false, true, true)]
        [InlineData(25, false, true, true)]
        [InlineData(9, false, true, false)]
        [InlineData(10, true, false, false)]
        public void QuestIsOfferedUntilClaimedAndPaysOnlyAtItsTarget(int progress, bool claimed, bool listed, bool claimable)
        {
            Menu();
            Quest("Quest1", "KillCount", 10, 20, "gem");
            SavePrefs.SetInt("KillCount", progress);
            if (claimed) SavePrefs.SetInt("questKillCountCount10Claim", 1);
            BoardQuest board = QuestBoard(out Transform list, out _);
            board.gameObject.SetActive(true);

            board.OnOpenBoardQuest();
            List<ItemQuest> rows = Rows(list);
            Assert.Equal(listed ? 1 : 0, rows.Count);
            if (listed) rows[0].Claim();
            Assert.Equal(claimable ? 20 : 0, StaticData.Gems);
        }
    }
}
