using System.Linq;
using Game.Tests.Boot;
using UnityEngine;
using Xunit;

namespace Game.Tests.WorldMap
{
    public class FeatureGateTests : SceneTest
    {
        // Menu boards open once a map is passed: runes after 5, rank after 7, pets after 18.
        [Theory]
        [InlineData(5, false, false, false)]
        [InlineData(6, true, false, false)]
        [InlineData(8, true, true, false)]
        [InlineData(19, true, true, true)]
        public void MenuBoardsOpenWithTheMapReached(int mapCurrent, bool rune, bool rank, bool pet)
        {
            PlayerPrefs.SetInt("MapCurrent", mapCurrent);
            Menu_BoardManager menu = Make<Menu_BoardManager>();
            BoardNotice notice = Notice();
            Set(menu, "boardNotice", notice);

            Assert.Equal((rune, rank, pet), (menu.IsOpenRune(), (bool)Call(menu, "IsOpenRank"), menu.IsOpenPet()));
            Assert.Equal(!pet, notice.gameObject.activeSelf);
        }

        // In a level, the first campaign maps open towers, upgrades, the hero, items and hell fire
        // step by step; the rank and quest modes have them all.
        [Theory]
        [InlineData(GameMode.normal, 1, 2, false, false, false)]
        [InlineData(GameMode.normal, 2, 3, true, false, false)]
        [InlineData(GameMode.normal, 3, 4, true, true, false)]
        [InlineData(GameMode.normal, 4, 4, true, true, true)]
        [InlineData(GameMode.rankEndless, 1, 4, true, true, true)]
        [InlineData(GameMode.questKillEnemies, 1, 4, true, true, true)]
        public void LevelFeaturesOpenOverTheFirstMaps(GameMode mode, int map, int towers, bool upgrade, bool hero, bool items)
        {
            GameSetup.gameMode = mode;
            GameSetup.map = map;

            Assert.Equal(towers, GameSetup.openTowers.Count(open => open));
            Assert.Equal((upgrade, hero, items, items), (GameSetup.openUpgrade, GameSetup.openHero, GameSetup.openItem, GameSetup.openHellFire));
        }
    }
}
