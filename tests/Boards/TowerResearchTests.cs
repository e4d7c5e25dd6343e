/*
 * Test for the tower research manager. One row of three level setups is built per tower. The
 * manager counts the player's stars per difficulty from the stars set on each map, spends them on
 * research, and refunds them all on reset. The stars must be set before Setup reads them.
 */
using tower;
using upgradeTower;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boards
{
    public class TowerResearchTests : BoardTest
    {
        /// <summary>A tower's research row (its three levels); Setup loads the tower's shipped DataTowerUpgrade.</summary>
        static UpgradeTower_Setup TowerRow(TypeTower type)
        {
            UpgradeTower_Level_Setup[] levels = new UpgradeTower_Level_Setup[3];
            // Each level setup gets two state objects.
            for (int i = 0; i < 3; i++) levels[i] = Build<UpgradeTower_Level_Setup>(null, ("states", new[] { new GameObject(), new GameObject() }));
            return Build<UpgradeTower_Setup>(null, ("upgradeTower_Level_Setup", levels));
        }

        // Research level n of a tower costs stars of difficulty n, and needs level n-1 first.
        [Fact]
        public void ResearchSpendsTheStarsOfItsDifficultyAndResetGivesThemBack()
        {
            // Four maps with 3 normal stars give 12, and five maps with 3 hard stars give 15.
            for (int map = 1; map <= 4; map++) StaticData.SetStarOfMap(map, 1, 3);
            for (int map = 1; map <= 5; map++) StaticData.SetStarOfMap(map, 2, 3);
            // Rows follow the order of StaticData.allTowers. The next line takes row 0 as the
            // soldier and row 1 as the archer.
            UpgradeTower_Setup[] rows = System.Array.ConvertAll(StaticData.allTowers.ToArray(), TowerRow);
            UpgradeTower_Level_Setup[] soldier = rows[0].upgradeTower_Level_Setup, archer = rows[1].upgradeTower_Level_Setup;
            // The default level is soldier level 1, so the first Upgrade, with nothing selected,
            // researches it.
            UpgradeTower_Manager manager = Build<UpgradeTower_Manager>(null, ("upgradeTower_Setups", rows),
                ("upgradeTower_Level_Setup_Default", soldier[0]), ("stars", new Sprite[3]), ("starsButton", new Sprite[3]));
            TMPro.TextMeshPro normalStars = Get<TMPro.TextMeshPro>(manager, "textCountStarNormal");

            manager.Setup();
            Assert.Equal("12", normalStars.text);
            manager.Upgrade();
            Assert.Equal(1, PlayerPrefs.GetInt("LevelTowertowerSoldier"));
            // 12 normal stars fall to 2, so the first research cost 10.
            Assert.Equal("2", normalStars.text);
            Assert.True(soldier[0].isActive);

            manager.SelectLevelTower(archer[1]); // archer level 1 not researched yet
            manager.Upgrade();
            // The archer upgrade was refused, so its level stays 0.
            Assert.Equal(0, StaticData.GetLevelTower(TypeTower.towerArcher));
            manager.SelectLevelTower(soldier[1]);
            manager.Upgrade();
            Assert.Equal(2, StaticData.GetLevelTower(TypeTower.towerSoldier));
            // Soldier level 2 used all 15 hard stars.
            Assert.Equal(0, StaticData.countStarHardUpgradeTower);
            manager.SelectLevelTower(soldier[2]); // 20 very hard stars needed, none earned
            manager.Upgrade();
            Assert.Equal(2, StaticData.GetLevelTower(TypeTower.towerSoldier));

            // Reset refunds every star, which brings normal back to 12 and hard back to 15. It
            // also sets the soldier to level 0 and deactivates its first level.
            manager.ResetParam();
            Assert.Equal("12", normalStars.text);
            Assert.Equal(15, StaticData.countStarHardUpgradeTower);
            Assert.Equal(0, StaticData.GetLevelTower(TypeTower.towerSoldier));
            Assert.False(soldier[0].isActive);
        }
    }
}
