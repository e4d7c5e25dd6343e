/*
 * Stages the endless rank mode in the test database: a season record with its start, end and map,
 * and player rows under the PlayerData path. RankMenu assembles the rank board under the menu.
 * OpenBoardRank fills the board from those records, and Rows reads the listed rows back, highest
 * first, as "rank name wave" text. The tests cover a run saved from GamePlay appearing in the
 * list, the play and reward controls following the season clock, and the top-three reward being
 * paid once.
 */
using System;
using System.Linq;
using Game.Tests.Boot;
using gameServer;
using rank;
using TMPro;
using UnityEngine;
using Xunit;

namespace Game.Tests.WorldMap
{
    public class RankTests : SceneTest
    {
        /// <summary>
        /// Each player's record sits under this prefix followed by the player's id.
        /// </summary>
        const string Players = "Rank/RankEndless/PlayerData/";

        static GameObject RankItemSource()
        {
            ItemRankEndless item = MakeInactive<ItemRankEndless>("rankItem");
            foreach (string text in new[] { "rankText", "nameText", "waveText", "timeText" }) Set(item, text, Text(item, text));
            foreach (string icon in new[] { "iconNational", "iconHero", "iconPet", "bG" }) Set(item, icon, Child(item, icon).AddComponent<SpriteRenderer>());
            // Four background sprites, left empty, are enough for the row to pick one.
            Set(item, "typeBG", new Sprite[4]);
            Set(item, "mySelfBG", Child(item, "mySelf"));
            Set(item, "bgIcon", Avatar(item, "avatar", "0", "1", "2", "3"));
            Set(item, "armorial", Badge(item));
            // Set returns the board it was given, so the national board is created and filled in
            // one step.
            Set(item, "boardNational", Set(Make<BoardNational>("national", item.transform), "sprites", new Sprite[0]));
            return item.gameObject;
        }

        /// <summary>The menu with its rank board, as the GameMenu scene holds them.</summary>
        static Menu_BoardManager RankMenu(out RankEndLess rank)
        {
            Make<MenuManager>();
            GameObject boardRank = new GameObject("boardRank");
            // The board stays inactive, so the rank logic waits until the menu opens it.
            boardRank.SetActive(false);
            rank = Make<RankEndLess>("rankEndLess", boardRank.transform);
            Set(rank, "rankItemSource", RankItemSource());
            foreach (string part in new[] { "loadingSetup", "countTimeBar", "buttonPlay", "loading", "content" }) Set(rank, part, Child(rank, part));
            Set(rank, "countTimeTexts", Text(rank, "countTime"));
            Set(rank, "notice", Text(rank, "notice"));
            Set(rank, "colliderButtonReward", Child(rank, "buttonReward").AddComponent<BoxCollider2D>());
            Set(rank, "maskButtonReward", Avatar(rank, "avatar", "0", "1"));
            Set(rank, "boardNotice", Notice());
            Set(rank, "parentObj", Child(rank, "rows").transform);
            Set(boardRank.AddComponent<BoardRank>(), "rankEndLess", rank);
            Menu_BoardManager menu = Make<Menu_BoardManager>();
            Set(menu, "boardRank", boardRank.GetComponent<BoardRank>());
            Set(menu, "boardNotice", Notice());
            Set(menu, "boardConfirm", Confirm());
            return menu;
        }

        /// <summary>
        /// Rows are ordered by height with the highest first, so index 0 is the top of the list.
        /// </summary>
        static string[] Rows(RankEndLess rank)
        {
            return Get<Transform>(rank, "parentObj").GetComponentsInChildren<ItemRankEndless>()
                .OrderByDescending(row => row.transform.localPosition.y)
                .Select(row => TextOf(row, "rankText") + " " + TextOf(row, "nameText") + " " + TextOf(row, "waveText")).ToArray();
        }

        /// <summary>
        /// Start and end are hours from now: (-1, 24) is a running season, (1, 2) has not begun and
        /// (-2, -1) has ended.
        /// </summary>
        static void Season(double startHours, double endHours, int map = 1)
        {
            DateTime now = DateTime.UtcNow;
            Upload("Rank/RankEndless/Setup", new EndlessSetupServer { start = now.AddHours(startHours), end = now.AddHours(endHours), map = map });
        }

        static void Player(string id, int wave, float time)
        {
            Upload(Players + id, new PlayerRank_Endless { id = id, playerName = id, waveCurrent = wave, timeCurrent = time });
        }

        [Fact]
        public void RankRunUploadedInGamePlayShowsInTheMenuListAndPlaysTheSeasonMap()
        {
            PlayerPrefs.SetInt("MapCurrent", 8);
            // "Me" is the name the uploaded run is listed under.
            PlayerPrefs.SetString("PlayerName", "Me");
            SignIn("me");
            Database();
            Season(-1, 24, map: 7);
            Player("ann", 30, 100);
            Player("bob", 12, 50);
            // The end of a rank run in GamePlay: wave 12, held longer than bob.
            GameSetup.gameMode = GameMode.rankEndless;
            Make<buttonNextWave.NextWaveSettings>();
            GameObject level = new GameObject("gamePlay");
            level.SetActive(false);
            // The run's wave count comes from the spawner's "waves" field.
            Set(level.AddComponent<GamePlay_SpawnEnemy>(), "waves", 12);
            level.AddComponent<GamePlay_Control>();
            level.SetActive(true);
            ModeRankEndlessManager mode = Make<ModeRankEndlessManager>();
            // The two runs tie on wave 12, and Me's time of 80 ranks above bob's 50, so Me is
            // second.
            Set(mode, "countTime", 80f);
            ModeRankEndlessManager.UploadData();
            // The run ends before its scene ever starts a frame here; the menu opens.
            UnityEngine.Object.DestroyImmediate(level);
            UnityEngine.Object.DestroyImmediate(mode.gameObject);
            UnityEngine.SceneManagement.SceneManager.LoadScene("GameMenu");
            Engine.Tick();

            Menu_BoardManager menu = RankMenu(out RankEndLess rank);
            menu.OpenBoardRank();

            Assert.Equal(new[] { "1 ann WAVE: 30", "2 Me WAVE: 12", "3 bob WAVE: 12" }, Rows(rank));
            Assert.True(Get<GameObject>(rank, "buttonPlay").activeSelf);
            rank.PlayRank();
            Engine.Tick();
            Assert.Equal("GamePlay", Engine.ActiveScene);
            // PlayRank uses the season's map, 7, and not the map the player has reached.
            Assert.Equal((GameMode.rankEndless, 7), (GameSetup.gameMode, GameSetup.map));
        }

        [Theory]
        [InlineData(1, 2, false, false)]
        [InlineData(-1, 1, true, false)]
        [InlineData(-2, -1, false, true)]
        public void SeasonStateFollowsTheClock(double startHours, double endHours, bool play, bool reward)
        {
            PlayerPrefs.SetInt("MapCurrent", 8);
            SignIn("me");
            Database();
            Season(startHours, endHours);
            Player("me", 40, 10);
            Menu_BoardManager menu = RankMenu(out RankEndLess rank);

            menu.OpenBoardRank();

            // Only a running season shows Play; only an ended one enables the reward button and
            // shows mask sprite "0".
            Assert.Equal(play, Get<GameObject>(rank, "buttonPlay").activeSelf);
            Assert.Equal(reward, Get<Collider2D>(rank, "colliderButtonReward").enabled);
            Assert.Equal(reward ? "0" : "1", SpriteOf(Get<UIButton.ButtonAvatar>(rank, "maskButtonReward")));
        }

        [Fact]
        public void TopThreeRewardIsPaidOnce()
        {
            PlayerPrefs.SetInt("MapCurrent", 8);
            SignIn("me");
            Database();
            // The season has ended, and me ranks second after ann with 40 waves.
            Season(-48, -1);
            Player("ann", 50, 10);
            Player("me", 40, 10);
            Player("bob", 30, 10);
            Menu_BoardManager menu = RankMenu(out RankEndLess rank);
            menu.OpenBoardRank();

            rank.ReceiveReward();
            // A second claim pays nothing more, so the totals hold second place's 1500 gems, 500
            // crystals and the rank-2 experience.
            rank.ReceiveReward();

            Assert.Equal((1500, 500), (StaticData.Gems, StaticData.Crystals));
            Assert.Equal(ExpValue.expRank2Complete, StaticData.GetExpExtraPlayer());
            Assert.Equal(language.LanguageManager.GetText("receivedRewardNotice"), TextOf(Get<BoardNotice>(rank, "boardNotice"), "describeText"));
            // Reopening the board leaves the reward button disabled, because the reward was
            // already received.
            menu.OpenBoardRank();
            Assert.False(Get<Collider2D>(rank, "colliderButtonReward").enabled);
        }
    }
}
