/*
 * End-of-level tests drive the level controller to a loss, a win, the end of a rank run or a quest
 * result, then check the board that opens, the game state and time scale, the music and what was
 * saved. Each test sets statics or stored prefs first, then calls BuildLevel, wires any board
 * fields the scene would hold, and calls StartLevel. After that it changes lives or calls WinGame.
 * Engine.Tick or Engine.Run then lets the delayed board and the scene change happen before the
 * asserts.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using GameState = GamePlay_GameState.GameState;

namespace Game.Tests.LevelEnd
{
    public class EndTests : LevelTest
    {
        static string[] LoseTips()
        {
            return Enumerable.Range(1, 15).SelectMany(i => new[] { "describeOnLoseMap" + i, "tip " + i }).ToArray();
        }

        /// <summary>A quest run on map 2, with the texts of its two notices.</summary>
        void StartQuestRun()
        {
            Texts("missionCompleted", "Mission completed", "missionFailed", "Mission failed");
            GameSetup.gameMode = GameMode.questKillEnemies;
            GameSetup.map = 2;
            // The texts and mode must be set before BuildLevel, so the quest level is built with
            // them.
            BuildLevel();
            StartLevel();
        }

        [Fact]
        public void LivesAtZeroShowTheLoseBoardWithATip()
        {
            Texts(LoseTips());
            BuildLevel();
            StartLevel();

            // Subtracting 20 brings the starting lives to 0, which the lives text confirms.
            control.Healthy -= 20;
            Assert.Equal("0", healthyText.text);
            Assert.False(boardLose.isOpen);
            Engine.Run(2.1f);

            Assert.True(boardLose.isOpen);
            Assert.Matches("^tip ([1-9]|1[0-5])$", loseText.text);
            Assert.Equal(GameState.endGame, control.gameState);
            // A time scale of 0 shows the game is paused once it has ended.
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal("LoseGame", AudioManager.musicName);
        }

        [Fact]
        public void AWinAfterTheLossIsIgnored()
        {
            BuildLevel();
            StartLevel();

            // Lives reach 0 before WinGame in the same frame, so the loss comes first and the win
            // neither opens its board nor moves mapCurrent past its start value of 1.
            control.Healthy = 0;
            control.WinGame();
            Engine.Run(2.1f);

            Assert.True(boardLose.isOpen);
            Assert.False(boardWin.isOpen);
            Assert.Equal(1, StaticData.mapCurrent);
        }

        [Fact]
        public void WinSavesStarsGemsItemExpAndAdvancesMapCurrent()
        {
            // With mapCurrent at 5, map 5 counts as the newest map reached, so the win moves it to
            // 6 and counts as a first pass.
            StaticData.mapCurrent = 5;
            BuildLevel();
            StartLevel();

            control.WinGame();
            // One tick is enough for the win board, unlike the loss, which needs about two
            // seconds.
            Engine.Tick();

            Assert.True(boardWin.isOpen);
            Assert.Equal(GameState.endGame, control.gameState);
            Assert.Equal(6, StaticData.mapCurrent);
            Assert.Equal(3, PlayerPrefs.GetInt("StarsOfMap5Level1"));
            // The shipped RewardMap5: 10 gems per difficulty level and 1 freeze for 3 stars on a new map.
            Assert.Equal(10, StaticData.Gems);
            Assert.Equal(1, StaticData.GetOwnItem(TypeItem.freeze));
            // Hero exp: 300 + 5·250 + 1·500 = 2050 at 3 stars on a new map; 1000 makes level 2.
            Assert.Equal(2, StaticData.GetLevelHero(hero.TypeHero.heroArcher));
            // 2050 minus the 1000 spent on level 2 leaves 1050.
            Assert.Equal(1050, StaticData.GetExpExtra(hero.TypeHero.heroArcher));
            Assert.Equal("WinGame", AudioManager.musicName);
        }

        // Stars: all lives 3, more than half 2, else 1; a map keeps its best count, and the bonus
        // item comes only with 3 stars on a map not passed before.
        [Theory]
        [InlineData(20, 5, 0, 3, 1)]
        [InlineData(11, 5, 0, 2, 0)]
        [InlineData(10, 5, 0, 1, 0)]
        [InlineData(10, 5, 3, 3, 0)]
        [InlineData(20, 9, 0, 3, 0)]
        public void StarsFollowLivesLeftAndKeepTheBest(int lives, int mapCurrent, int starsBefore, int starsSaved, int items)
        {
            StaticData.mapCurrent = mapCurrent;
            // A starsBefore of 3 stands for an earlier best; the row 10, 5, 3 keeps 3 even though
            // this run earns 1.
            StaticData.SetStarOfMap(5, 1, starsBefore);
            BuildLevel();
            StartLevel();

            control.Healthy = lives;
            control.WinGame();
            Engine.Tick();

            Assert.Equal(starsSaved, StaticData.GetStarOfMap(5, 1));
            // Only map 5 holds stars here, so the total used for tower upgrades equals that map's
            // saved count.
            Assert.Equal(starsSaved, StaticData.countStarNormalUpgradeTower);
            Assert.Equal(items, StaticData.GetOwnItem(TypeItem.freeze));
            // The board shows this run's stars, worked out from lives, not the kept best: 11 of 20
            // is over half, so 2, while 10 is exactly half, so 1.
            Assert.Equal(lives == 20 ? 3 : lives > 10 ? 2 : 1, Get<BoardWin>(level.GetComponent<GamePlay_EndGame>(), "boardWin").countStar);
        }

        // Hero exp of a 3-star win on map 5: 2050 on a new map, 0.6 of it (1230) on a replay;
        // 1000 of it makes level 2.
        [Theory]
        [InlineData(5, 1050)]
        [InlineData(9, 230)]
        public void AReplayCutsTheHeroExp(int mapCurrent, int expAfter)
        {
            StaticData.mapCurrent = mapCurrent;
            BuildLevel();
            StartLevel();

            control.WinGame();
            Engine.Tick();

            // Both 2050 and 1230 reach the 1000 needed for level 2, so only the exp left over
            // differs.
            Assert.Equal(2, StaticData.GetLevelHero(hero.TypeHero.heroArcher));
            Assert.Equal(expAfter, StaticData.GetExpExtra(hero.TypeHero.heroArcher));
        }

        // Player exp for a win by difficulty (5, 10, 15); past the level's need (300 at level 0)
        // the player levels up and keeps the rest, up to the top level, 12.
        [Theory]
        [InlineData(1, 0, 0, 5)]
        [InlineData(2, 0, 0, 10)]
        [InlineData(3, 290, 1, 5)]
        [InlineData(1, 2358796, 12, 1)]
        public void AWinGivesPlayerExpByDifficultyAndLevelsUp(int difficulty, int expBefore, int levelAfter, int expAfter)
        {
            // GameSetup.level holds the difficulty, 1 to 3, that sets the exp. Worked case:
            // difficulty 3 gives 15, and 290 + 15 = 305 passes 300, leaving level 1 with 5.
            GameSetup.level = difficulty;
            StaticData.SetExpExtraPlayer(expBefore);
            BuildLevel();
            StartLevel();

            control.WinGame();
            Engine.Tick();

            Assert.Equal(levelAfter, StaticData.GetLevelPlayer());
            Assert.Equal(expAfter, StaticData.GetExpExtraPlayer());
        }

        [Fact]
        public void WinBoardVideoBonusAndShare()
        {
            BuildLevel();
            BoardWin win = boardWin.GetComponent<BoardWin>();
            GiftBoxAnimation coffer = Child(win, "coffer").AddComponent<GiftBoxAnimation>();
            Set(coffer, "skeletonAnimation", coffer.gameObject.AddComponent<Spine.Unity.SkeletonAnimation>());
            foreach (string state in new[] { "stateOpen", "stateOpenAds", "stateIdleAds", "stateCloseAds" }) Set(coffer, state, state);
            GameObject bonus = Child(win, "bonus", false), locked = Child(win, "lock"), mask = Child(win, "mask", false);
            Set(win, "coffer", coffer);
            Set(win, "bonusRewardObj", bonus);
            Set(win, "lockRewardObj", locked);
            Set(win, "mask", mask);
            string[] counts = { "textCountItem", "textCountItemVideo", "textCountGems" };
            foreach (string f in counts) Set(win, f, Text(win, f));
            foreach (string f in new[] { "iconItem", "iconItemVideo" }) Set(win, f, Child(win, f).AddComponent<SpriteRenderer>());
            // All board fields are set before StartLevel and WinGame, so the board finds its parts
            // when it opens.
            StartLevel();
            control.WinGame();
            Engine.Tick();

            Call(win, "ShowReward"); // the board's animation event, on the shipped RewardMap5 and its items
            Assert.Equal(new[] { "x1", "x1", "x10" }, counts.Select(f => Get<TextMeshPro>(win, f).text));
            // The video bonus gives one bomb and swaps the lock for the bonus.
            win.GetBonusAds();
            Assert.Equal(1, StaticData.GetOwnItem(TypeItem.bomb));
            Assert.True(bonus.activeSelf);
            Assert.False(locked.activeSelf);

            win.ShareScreenShot();
            Engine.Tick();
            // NativeShare.Shared records each share request. Exactly one is expected, and it
            // points to a PNG file written to disk.
            NativeShare.Request shared = Assert.Single(NativeShare.Shared);
            Assert.Equal("image/png", shared.mimeType);
            Assert.True(System.IO.File.Exists(shared.filePath));
            Assert.False(mask.activeSelf);
        }

        [Fact]
        public void ExpBoardCountsTheHeroUpToItsLevelThenGoesToTheMap()
        {
            BuildLevel();
            TextMeshPro nameText = Text(boardExpHero, "name"), levelText = Text(boardExpHero, "level"), expText = Text(boardExpHero, "exp");
            GameObject bar = Child(boardExpHero, "bar");
            Set(boardExpHero, "icon", Child(boardExpHero, "icon").AddComponent<SpriteRenderer>());
            Set(boardExpHero, "nameText", nameText);
            Set(boardExpHero, "levelText", levelText);
            Set(boardExpHero, "expCurrentText", expText);
            Set(boardExpHero, "expBar", bar);
            Set(boardExpHero, "popAmin", Child(boardExpHero, "pop").AddComponent<Animator>());
            StartLevel();
            control.WinGame();
            Engine.Tick();

            boardExpHero.Show(true);
            Assert.True(boardExpHero.gameObject.activeSelf);
            Assert.Equal("Archer", nameText.text);
            // The exp text counts up over time, so the test runs for up to 5 seconds until it
            // reads the 1050 left after level 2.
            Assert.True(Engine.RunUntil(() => expText.text == "1050/5000", 5));
            Assert.Equal("2", levelText.text);

            boardExpHero.OnClickContinue();
            Engine.Tick();
            Assert.Equal("GameMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void RankRunEndShowsWaveAndTimeUploadsAndGoesHome()
        {
            GameSetup.gameMode = GameMode.rankEndless;
            GameSetup.map = 1;
            // The database manager must exist before the level is built, so the rank result can be
            // uploaded.
            Make<FirebaseDatabaseManager>();
            BuildLevel();
            ModeRankEndlessManager rank = MakeInactive<ModeRankEndlessManager>();
            Set(rank, "timeText", Text(rank, "time"));
            Set(rank, "boardTime", Child(rank, "board time"));
            // The manager is made inactive and only turned on after its time fields are set, so
            // its start-up code sees them.
            rank.gameObject.SetActive(true);
            StartLevel();
            Engine.Run(3.5f);

            // Here losing a single life is enough to end the rank run.
            control.Healthy -= 1;
            Engine.Run(2.1f);

            Assert.True(boardRank.isOpen);
            Assert.Equal("0", rankWaveText.text);
            // After 3.5 plus 2.1 seconds of running, the board shows 5 whole seconds and uploads
            // the same time.
            Assert.Equal("00:00:05", rankTimeText.text);
            string uploaded = ServerJson(StaticData.pathRankEndlessDatabase + StaticData.playerID);
            Assert.Contains("\"timeCurrent\":5", uploaded);

            boardRank.GetComponent<BoardRankingStistics>().GoHome();
            Engine.Tick();
            Assert.Equal("GameMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void QuestRunCompletedShowsTheNoticeAndGoesBackToMap()
        {
            StartQuestRun();
            // Setting the spawner's kill count to the quest's target makes the quest count as met
            // when the result is checked.
            Set(level.GetComponent<GamePlay_SpawnEnemy>(), "countKillEnemies", GameSetup.countKillEnemies);

            control.CallStatisticsQuestKillEnemies();
            Assert.False(boardQuest.gameObject.activeSelf);
            Engine.Run(2.1f);

            Assert.True(boardQuest.gameObject.activeSelf);
            Assert.Equal("Mission completed", questText.text);
            Assert.Equal(GameState.endGame, control.gameState);
            // The kill count is saved under a key named for quest map 2.
            Assert.Equal(GameSetup.countKillEnemies, PlayerPrefs.GetInt("CountKillEnemiesInQuestMap2"));

            boardQuest.BackToMap();
            Engine.Tick();
            Assert.Equal("GameMenu", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void AQuestLostOnLivesShowsTheFailedNoticeNotTheLoseBoard()
        {
            PlayerPrefs.SetInt("CountKillEnemiesInQuestMap2", 30);
            StartQuestRun();
            Assert.Equal(5, control.Healthy);

            // Quest runs start with 5 lives, so subtracting 5 ends the run as a failed quest
            // rather than a normal loss.
            control.Healthy -= 5;
            Engine.Run(2.1f);

            Assert.Equal("Mission failed", questText.text);
            Assert.False(boardLose.isOpen);
            Assert.Equal(30, PlayerPrefs.GetInt("CountKillEnemiesInQuestMap2"));
        }
    }
}
