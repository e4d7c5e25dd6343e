/*
 * Builds the kill-enemies quest board from bare objects and drives SelectMap, Play and Claim. It
 * checks the progress text, the reward count, which of the play and claim buttons shows, and what
 * reaches GameSetup and PlayerPrefs. QuestMap makes a target that names the quest's map and its
 * parent map. With MapCurrent 3 the board opens for parent map 1 and stays shut for parent map 4.
 * The target is 50 + 50·level kills. Once the saved kill count reaches it, Claim pays the
 * crystals, raises the level and starts the next target at zero.
 */
using Game.Tests.Boot;
using UnityEngine;
using Xunit;

namespace Game.Tests.WorldMap
{
    public class QuestKillEnemiesTests : SceneTest
    {
        static BoardQuestKillEnemies QuestBoard()
        {
            Make<MenuManager>();
            BoardQuestKillEnemies board = MakeInactive<BoardQuestKillEnemies>();
            ItemReward reward = Make<ItemReward>("itemReward", board.transform);
            Set(reward, "countText", Text(reward));
            Set(board, "itemReward", reward);
            foreach (string text in new[] { "describeText", "levelText", "countProgressText" }) Set(board, text, Text(board, text));
            foreach (string part in new[] { "progressBar", "buttonPlay", "buttonClaim" }) Set(board, part, Child(board, part));
            Set(board, "start", Child(board, "start").transform);
            Set(board, "end", Child(board, "end").transform);
            return board;
        }

        static TargetMap_QuestKillEnemies QuestMap(int map, int mapParent)
        {
            // The target stays inactive so only its two fields matter; the board reads them in
            // SelectMap.
            TargetMap_QuestKillEnemies target = MakeInactive<TargetMap_QuestKillEnemies>();
            Set(target, "mapIndex", map);
            // Set returns the target it was given, so the configured target is returned.
            return Set(target, "mapParent", mapParent);
        }

        /// <summary>
        /// Tells whether a named part of the board is active.
        /// </summary>
        static bool Shown(Component board, string part) => Get<GameObject>(board, part).activeSelf;

        [Fact]
        public void SelectingAQuestMapSetsTheTargetAndPlays()
        {
            PlayerPrefs.SetInt("MapCurrent", 3);
            BoardQuestKillEnemies board = QuestBoard();

            board.SelectMap(QuestMap(2, 1));

            Assert.True(board.gameObject.activeSelf);
            // With no saved level or kills, level 1 gives target 50 + 50 = 100 and reward 60·2 =
            // 120 for map 2.
            Assert.Equal("0/100", TextOf(board, "countProgressText"));
            Assert.Equal("x120", TextOf(Get<ItemReward>(board, "itemReward"), "countText"));
            Assert.True(Shown(board, "buttonPlay"));
            Assert.False(Shown(board, "buttonClaim"));
            board.Play();
            Engine.Tick();
            Assert.Equal("GamePlay", Engine.ActiveScene);
            // The quest's level, 1, is passed on as GameSetup.level.
            Assert.Equal((GameMode.questKillEnemies, 2, 1), (GameSetup.gameMode, GameSetup.map, GameSetup.level));
        }

        [Fact]
        public void QuestMapStaysShutBeforeItsParentMap()
        {
            PlayerPrefs.SetInt("MapCurrent", 3);
            BoardQuestKillEnemies board = QuestBoard();

            board.SelectMap(QuestMap(5, 4));

            // Parent map 4 is past MapCurrent 3, so the board stays closed and the game mode is
            // left at normal.
            Assert.False(board.gameObject.activeSelf);
            Assert.Equal(GameMode.normal, GameSetup.gameMode);
        }

        // Target 50 + 50·level kills; reward 60·map + 40·map·(level − 1) crystals.
        [Theory]
        [InlineData(2, 1, 100, 120)]
        [InlineData(2, 3, 200, 280)]
        [InlineData(6, 2, 150, 600)]
        public void ReachedTargetPaysCrystalsAndRaisesTheLevel(int map, int level, int target, int crystals)
        {
            // MapCurrent 30 is past every parent map used here, so each quest opens.
            PlayerPrefs.SetInt("MapCurrent", 30);
            PlayerPrefs.SetInt("Crystals", 10);
            // Worked case: map 6 at level 2 has target 50 + 100 = 150 and pays 360 + 240 = 600
            // crystals.
            PlayerPrefs.SetInt("LevelQuestKillEnemiesMap" + map, level);
            // What the end of a quest run saves.
            PlayerPrefs.SetInt("CountKillEnemiesInQuestMap" + map, target);
            BoardQuestKillEnemies board = QuestBoard();
            board.SelectMap(QuestMap(map, 1));
            // A saved count equal to the target shows as full and offers Claim instead of Play.
            Assert.Equal(target + "/" + target, TextOf(board, "countProgressText"));
            Assert.True(Shown(board, "buttonClaim"));
            Assert.False(Shown(board, "buttonPlay"));

            board.Claim();

            Assert.Equal(10 + crystals, PlayerPrefs.GetInt("Crystals"));
            Assert.Equal(level + 1, PlayerPrefs.GetInt("LevelQuestKillEnemiesMap" + map));
            // The next level's target is 50 more, and its count starts again at 0.
            Assert.Equal("0/" + (target + 50), TextOf(board, "countProgressText"));
            Assert.True(Shown(board, "buttonPlay"));
            Assert.False(Shown(board, "buttonClaim"));
        }
    }
}
