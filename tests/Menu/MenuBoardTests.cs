/*
 * Exercises the menu boards: purchase restore, the rate popup, daily reminders, the hero badge,
 * settings and feedback, language choice and text lookup, Play Games sign-in and reports, and the
 * wiki pages. Each board is built on an inactive object with MakeInactive or Child and gets its
 * private fields through Set. It is then activated and ticked once, so its startup code sees those
 * references. The tests then call the board's public methods and read object states, StaticData,
 * PlayerPrefs or the Play Games platform's recorded calls.
 */
using System;
using Device;
using GooglePlayGames;
using language;
using TMPro;
using tower;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Menu
{
    public class MenuBoardTests : MenuTest
    {
        [Fact]
        public void RestoreReturnsTheOwnedPetUnlockAndAddsItsPrice()
        {
            // The processing board from the menu, checked to be closed once each restore is over.
            Board processing = Get<Board>(Menu(), "processing");
            Purchaser purchaser = Make<Purchaser>();
            StaticData.mapCurrent = 8; // pets may be bought, not yet opened by the map
            ButtonBuyOpenPet button = MakeInactive<ButtonBuyOpenPet>();
            GameObject buy = Child(button, "buy");
            Set(button, "buttonBuy", buy);
            button.gameObject.SetActive(true);
            Engine.Tick();
            // Counts the calls of the callback passed to RestorePurchase.
            int none = 0;

            MenuManager.RestorePurchase(() => none++);
            // With nothing bought, the callback runs once, and the pet stays locked.
            Assert.Equal(1, none);
            Assert.False(StaticData.buyOpenPet);
            Assert.False(processing.isOpen);

            // Bought on an earlier install: the store account keeps it.
            Store.Billing.PayNext("unlock_board_pets");
            purchaser.BuyProductID("unlock_board_pets", null);
            MenuManager.RestorePurchase(() => none++);

            // The counter stays at 1: once a purchase is found the callback is not called again,
            // and the restore unlocks the pets instead.
            Assert.Equal(1, none);
            Assert.True(StaticData.IsUnlockPet(pet.TypePet.petDog));
            Assert.False(buy.activeSelf);
            // The restored product's price, 2 in USD, is recorded for the player.
            Assert.Equal(2, StaticData.MoneyPurchasePlayer);
            Assert.Equal("USD", StaticData.PriceCurrency);
            Assert.False(processing.isOpen);
        }

        /// <summary>
        /// Builds a fresh popup with its rate board inactive at the given map, activates it and
        /// ticks one frame. It returns whether that first frame opened the board.
        /// </summary>
        bool RatePops(int map)
        {
            StaticData.mapCurrent = map;
            RateAutoPopup popup = MakeInactive<RateAutoPopup>();
            GameObject board = MakeInactive<BoardRate>().gameObject;
            Set(popup, "boardRate", board);
            popup.gameObject.SetActive(true);
            Engine.Tick();
            return board.activeSelf;
        }

        [Fact]
        public void RatePopupAfterThreeStarsComesBackSixMapsAfterCancelAndNeverAfterRating()
        {
            // Three stars on maps 7, 13, 14 and 19.
            foreach (int map in new[] { 7, 13, 14, 19 }) StaticData.SetStarOfMap(map, 1, 3);
            Assert.False(RatePops(6));
            // No popup at map 6, but one at map 8, just past the three-star map 7.
            Assert.True(RatePops(8));

            Make<BoardRate>().OnCancel();
            // After the cancel at map 8, map 14 (six maps later) stays quiet even though it has
            // three stars, and map 15 pops again.
            Assert.False(RatePops(14));
            Assert.True(RatePops(15));

            Make<BoardRate>().GotoStore();
            Assert.Equal(StaticData.linkGame, Application.lastOpenedURL);
            // Once the store link has been opened, the popup stays away even at map 20.
            Assert.False(RatePops(20));
        }

        [Fact]
        public void FocusSchedulesFiveDailyRemindersAt20FromTomorrowWithoutDuplicates()
        {
            Make<NotificationRuntime>();
            Make<NotificationRuntime>(); // the copy in a reloaded first scene goes
            Engine.Tick();

            Engine.SetFocus(true);
            // A second focus adds nothing, so the count stays at 5.
            Engine.SetFocus(true);

            Assert.Equal(5, LocalNotifications.Scheduled.Count);
            // Entry i is due at 20:00 on today plus i + 1 days: tomorrow for the first, five days
            // on for the last.
            for (int i = 0; i < 5; i++)
                Assert.Equal(DateTime.Now.Date.AddDays(i + 1).AddHours(20), LocalNotifications.Scheduled[i].Time);
        }

        [Fact]
        public void HeroBadgeShowsWhileAnUnlockedHeroHasSkillPointsLeft()
        {
            Notification_BoardHero notification = MakeInactive<Notification_BoardHero>();
            GameObject badge = Child(notification, "badge", false);
            Set(notification, "noticeObj", badge);
            notification.gameObject.SetActive(true);
            Engine.Tick();
            Assert.True(badge.activeSelf); // the archer starts with 2 points

            StaticData.SetPointUpgradeSkillHero(hero.TypeHero.heroArcher, 0);
            notification.CheckNotice();
            // With the archer at 0 points and the badge gone, no other unlocked hero has points
            // left.
            Assert.False(badge.activeSelf);

            StaticData.UnlockHero(hero.TypeHero.heroKnight);
            notification.CheckNotice();
            // The newly unlocked knight brings points of its own, so the badge returns.
            Assert.True(badge.activeSelf);
        }

        /// <summary>
        /// Both mute markers start active and the feedback board starts inactive. So after the
        /// first tick, each state shows what BoardSettings itself set.
        /// </summary>
        BoardSettings Settings(out GameObject muteSound, out GameObject muteMusic, out GameObject feedback)
        {
            BoardSettings settings = MakeInactive<BoardSettings>();
            muteSound = Child(settings, "muteSound");
            muteMusic = Child(settings, "muteMusic");
            feedback = Child(settings, "feedback", false);
            Set(settings, "muteSound", muteSound);
            Set(settings, "muteMusic", muteMusic);
            Set(settings, "boardNoticeFeedback", feedback);
            settings.gameObject.SetActive(true);
            Engine.Tick();
            return settings;
        }

        [Fact]
        public void MusicSwitchedOffIsSavedAndShownOnTheNextVisit()
        {
            Engine.StartScene("GameMenu");
            BoardSettings settings = Settings(out GameObject muteSound, out GameObject muteMusic, out _);
            Assert.False(muteMusic.activeSelf);

            settings.ChangeMusic();
            Assert.True(muteMusic.activeSelf);
            // The default of 1 in the read means a missing key would fail this check, so the 0 was
            // really written.
            Assert.Equal(0f, PlayerPrefs.GetFloat("VolumeMusic", 1));

            LoadingManager.ReloadScene();
            Engine.Tick();
            // A new board after the reload reads the saved value: music shows muted and sound is
            // untouched.
            Settings(out muteSound, out muteMusic, out _);
            Assert.True(muteMusic.activeSelf);
            Assert.False(muteSound.activeSelf);
        }

        [Fact]
        public void FeedbackMailCarriesTheReportKindAndThePlayerId()
        {
            BoardSettings settings = Settings(out _, out _, out GameObject feedback);
            settings.Contact();
            // Contact opens the feedback board.
            Assert.True(feedback.activeSelf);

            feedback.AddComponent<BoardNoticeFeedback>().ReportCrash();
            Assert.StartsWith("mailto:", Application.lastOpenedURL);
            // The mailto link carries the report kind in its subject, and its body ends with the
            // player's id.
            Assert.Contains("subject=Report bug CRASH&body=", Application.lastOpenedURL);
            Assert.EndsWith("ID: " + StaticData.playerID, Application.lastOpenedURL);
        }

        [Fact]
        public void LanguageChosenInBoardLanguageChangesTheTextsAndReloadsTheMenu()
        {
            Engine.StartScene("GameMenu");
            BoardConfirm confirm = Confirm();
            BoardLanguage board = MakeInactive<BoardLanguage>();
            ButtonSelectLanguage[] buttons = new ButtonSelectLanguage[2];
            string[] names = { "Vietnamese", "English" };
            for (int i = 0; i < 2; i++)
            {
                buttons[i] = Child(board, names[i]).AddComponent<ButtonSelectLanguage>();
                buttons[i].language = names[i];
                Set(buttons[i], "buttonAvatar", Avatar(buttons[i], "button", "normal", "selected"));
            }
            Set(board, "boardConfirm", confirm);
            Set(board, "buttonSelectLanguages", buttons);
            board.gameObject.SetActive(true);
            Engine.Tick();
            // Before any choice, the key reads "@".
            Assert.Equal("@", LanguageManager.GetText("describePropertyRune-Hp"));

            board.SelectLanguage(buttons[1]);
            // The choice applies only when the confirm board's OK is pressed.
            confirm.OK();

            Assert.Equal("English", SavePrefs.GetString("Language"));
            Assert.Equal("(Beta)@", LanguageManager.GetText("describePropertyRune-Hp"));
            Assert.Equal("selected", Get<UIButton.ButtonAvatar>(buttons[1], "buttonAvatar").GetComponent<SpriteRenderer>().sprite.name);
            // Unity's == treats a destroyed object as null, so it catches the old board destroyed
            // by the menu reload one frame later, which Assert.Null would not.
            Engine.Tick();
            Assert.True(board == null); // the menu was loaded anew
        }

        // An untranslated text falls back to the default language's, marked (Beta).
        [Theory]
        [InlineData("Vietnamese", "describePropertyRune-Hp", "@")]
        [InlineData("English", "describePropertyRune-Hp", "(Beta)@")]
        [InlineData("English", "titleGame", "Have no key titleGame")]
        [InlineData("French", "describePropertyRune-Hp", "Have no key describePropertyRune-Hp")]
        public void TextIsLookedUpInTheChosenLanguage(string language, string key, string text)
        {
            // "French" finds no texts at all, so even a key that the default language has reads
            // "Have no key " plus the key, as does titleGame, which English lacks.
            SavePrefs.SetString("Language", language);
            Assert.Equal(text, LanguageManager.GetText(key));
        }

        [Fact]
        public void AchievementAndLeaderboardScreensSignInFirstAndReportsNeedTheNetwork()
        {
            // Starts signed out, so both screens below must sign in before showing.
            Services(signIn: false);
            Menu_BoardManager manager = Make<Menu_BoardManager>();

            manager.OpenBoardAchievement();
            manager.OpenLeaderBoard();
            StaticData.mapCurrent = 6;
            // A score of 6 reported on the map leaderboard is kept as 6.
            ServiceManager.ReportScore("LEADERBOARD_ID_MAP", 6, null);
            // The network is cut before the map rises to 15, and no GENERAL achievement is then
            // recorded.
            Application.internetReachability = NetworkReachability.NotReachable;
            StaticData.mapCurrent = 15;

            PlayGamesPlatform platform = PlayGamesPlatform.Instance;
            Assert.Equal(1, platform.AchievementsUIShown);
            Assert.Equal(1, platform.LeaderboardUIShown);
            // The REPUTABLE achievement is recorded at 100.
            Assert.Equal(100, platform.Achievements["ACHIEVEMENT_ID_REPUTABLE"]);
            Assert.False(platform.Achievements.ContainsKey("ACHIEVEMENT_ID_GENERAL"));
            Assert.Equal(6, platform.Scores["LEADERBOARD_ID_MAP"]);
        }

        [Fact]
        public void WikiShowsTheDefaultTipTowerAndUnlockedEnemyOfEachPage()
        {
            BoardWiki wiki = Wiki(out GameObject[] pages);
            GameObject mask = Child(wiki, "mask", false);
            Set(wiki, "mask", mask);
            Set(wiki, "masks", new[] { mask.AddComponent<SpriteRenderer>() });

            PageTips tips = pages[1].AddComponent<PageTips>();
            TipItem tip = Child(tips, "tip").AddComponent<TipItem>();
            Set(tip, "keyDescribe", "describePropertyRune-Hp");
            GameObject tipPrefab = new GameObject("tipPrefab");
            // Registered by name so the tip can load it; the tips page's renderer then ends up
            // holding one child.
            Resources.Register("tipPrefab", tipPrefab);
            Set(tip, "prefabs", tipPrefab);
            Set(tip, "selectedObj", Child(tip, "selected", false));
            Set(tips, "tipItemDefault", tip);
            Set(tips, "describeText", Text(tips));
            Set(tips, "objectRenderer", Child(tips, "show").AddComponent<GameObjectRenderer>());

            PageTower towers = pages[2].AddComponent<PageTower>();
            Set(towers, "towerLevel", ArcherLevel2(towers));
            foreach (string f in new[] { "icon", "iconCombine" }) Set(towers, f, Renderer(towers, f));
            Set(towers, "selected", Child(towers, "selected"));
            foreach (string f in new[] { "nameTowerText", "levelText", "describeText", "describeCombineText", "textDamage", "textSpeedAtk", "textHp" })
                Set(towers, f, Text(towers, f));
            // Lock markers for the run, fly and water targets, in that order.
            GameObject[] locks = { Child(towers, "run"), Child(towers, "fly"), Child(towers, "water") };
            Set(towers, "targetLocks", locks);

            EnemyData goblin = EnemyInfo(4, "Goblin", maxHp: 120, damage: 1000, timeAttack: 0.8f);
            PageEnemies enemies = EnemiesPage(pages[3], goblin);

            Menu_BoardManager manager = MakeInactive<Menu_BoardManager>();
            Set(manager, "boardWiki", wiki);
            manager.gameObject.SetActive(true);
            manager.OpenBoardWiki();
            Engine.Tick();
            Assert.True(pages[0].activeSelf);

            // page is one-based against pages, so page 2 shows pages[1], the tips.
            wiki.page = 2;
            Engine.Run(0.5f);
            Assert.False(mask.activeSelf);
            Assert.False(pages[0].activeSelf);
            Assert.Equal("@", Get<TextMeshPro>(tips, "describeText").text);
            Assert.Equal(1, Get<GameObjectRenderer>(tips, "objectRenderer").transform.childCount);

            wiki.page = 3;
            Engine.Run(0.5f);
            Assert.Equal("3 - 7", Get<TextMeshPro>(towers, "textDamage").text);
            // 1 / 0.8 s = 1.25 attacks per second.
            Assert.Equal("1.25 atk/s", Get<TextMeshPro>(towers, "textSpeedAtk").text);
            Assert.False(locks[0].activeSelf);
            // The archer's ListCanAttack holds run only, so the run lock is hidden and the fly
            // lock is shown.
            Assert.True(locks[1].activeSelf);

            wiki.page = 4;
            Engine.Run(0.5f);
            // With showInfo false, the enemy's name is left empty.
            Assert.Equal("", Get<TextMeshPro>(enemies, "nameText").text); // not met yet: locked
            goblin.showInfo = true;
            // page is set to 4 again so the page reloads its entry now that showInfo is true.
            wiki.page = 4;
            Engine.Run(0.5f);
            Assert.Equal("Goblin", Get<TextMeshPro>(enemies, "nameText").text);
            Assert.Equal("120", Get<TextMeshPro>(enemies, "hpText").text);
            // 1 / 0.8 again, this time written in capitals.
            Assert.Equal("1.25 ATK/S", Get<TextMeshPro>(enemies, "speedAttackText").text);
        }

        // An archer tower of level 2 as the wiki shows it: its database under Resources "towerArcher".
        static TowerLevel ArcherLevel2(Component parent)
        {
            TowerData level2 = ScriptableObject.CreateInstance<TowerData>();
            level2.damage = 1000;
            level2.timeAttack = 0.8f;
            GameObject source = new GameObject("towerArcher");
            // The source is kept inactive so its Tower_Data and attack components stay asleep; the
            // database only points at it.
            source.SetActive(false);
            // Three copies of the same data, so every level index reads damage 1000 and 0.8 s per
            // attack.
            Set(source.AddComponent<Tower_Data>(), "datas", new[] { level2, level2, level2 });
            TowerAttack_Action attack = source.AddComponent<TowerAttack_Action>();
            attack.ListCanAttack.Add(TypeCharacterMove.run);
            TowerDatabase database = ScriptableObject.CreateInstance<TowerDatabase>();
            database.towerSource = source;
            Set(database, "iconWithLevels", new[] { Sprite("archer1"), Sprite("archer2"), Sprite("archer3") });
            Resources.Register("towerArcher", database);

            // Created inactive so TowerLevel gets its type, level and icon before its startup code
            // runs.
            GameObject go = Child(parent, "archer", false);
            TowerLevel towerLevel = go.AddComponent<TowerLevel>();
            Set(towerLevel, "typeTower", TypeTower.towerArcher);
            Set(towerLevel, "level", 2);
            Set(towerLevel, "icon", go.AddComponent<SpriteRenderer>());
            go.SetActive(true);
            return towerLevel;
        }
    }
}
