using hero;
using boardHero;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boards
{
    public class HeroBoardTests : BoardTest
    {
        BoardHero_ShowHero board;
        HeroItem archer, wizard;

        /// <summary>The menu's hero board with an archer and a wizard slot, opened from the menu.</summary>
        void OpenHeroBoard()
        {
            Hero(TypeHero.heroArcher, 0, 0);
            Hero(TypeHero.heroWizart, 1, 300);
            archer = Build<HeroItem>();
            wizard = Build<HeroItem>();
            GameObject go = new GameObject("boardHero");
            go.SetActive(false);
            Set(go.AddComponent<BoardHero_Setup>(), "heroItems", new[] { archer, wizard });
            board = go.AddComponent<BoardHero_ShowHero>();
            Set(board, "skillDisplays", new[] { Child(board).transform, Child(board).transform, Child(board).transform });
            Wire(board);
            BoardHero_Control control = go.AddComponent<BoardHero_Control>();
            go.SetActive(true);
            control.RunCache(); // the scene's RunCache object calls it on Awake
            Build<Menu_BoardManager>(null, ("boardHero", go)).OpenBoardHero();
        }

        static void Hero(TypeHero type, int indexShop, int cost)
        {
            HeroDatabase db = ScriptableObject.CreateInstance<HeroDatabase>();
            db.typeHero = type;
            db.indexShop = indexShop;
            db.costHero = cost;
            db.nameHero = type.ToString();
            Resources.Register(type.ToString(), db);
            HeroData data = ScriptableObject.CreateInstance<HeroData>();
            data.damage = 100;
            data.maxHp = 500;
            Resources.Register(type + "/Level1", data);
        }

        [Fact]
        public void UnlockHeroForCrystalsThenUseIt()
        {
            Menu();
            MenuManager.Crystals = 500;
            OpenHeroBoard();
            Assert.Equal(TypeHero.heroArcher.ToString(), Get<TMPro.TextMeshPro>(board, "textNameHero").text);

            board.ShowHero(wizard);
            Assert.True(Get<GameObject>(board, "buttonUnlockHero").activeSelf);
            board.UseHero(); // not bought yet: nothing happens
            Assert.Equal(TypeHero.heroArcher, StaticData.heroUsed);

            board.UnlockHero();
            Assert.Equal(500, MenuManager.Crystals); // nothing is taken before the player confirms
            Get<BoardConfirm>(board, "boardConfirm").OK();
            Assert.Equal(200, PlayerPrefs.GetInt("Crystals"));
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockHeroheroWizart"));

            board.UseHero();
            Assert.Equal((int)TypeHero.heroWizart, PlayerPrefs.GetInt("HeroUse"));
            Assert.True(Get<GameObject>(board, "textSelected").activeSelf);
        }

        [Fact]
        public void HeroWithoutEnoughCrystalsSendsThePlayerToTheShop()
        {
            Menu();
            MenuManager.Crystals = 299;
            OpenHeroBoard();
            board.ShowHero(wizard);

            board.UnlockHero();
            Get<BoardConfirm>(board, "boardConfirm").OK();

            Assert.Equal(299, MenuManager.Crystals);
            Assert.False(StaticData.IsUnlockHero(TypeHero.heroWizart));
            Assert.True(Get<GameObject>(Menu_BoardManager.Instance, "boardShop").activeSelf);
        }

        // Each hero level gives 2 skill points; a skill level costs 1; a reset gives back 2 per level.
        [Fact]
        public void SkillPointsFollowTheHeroLevel()
        {
            Menu();
            OpenHeroBoard();
            TMPro.TextMeshPro points = Get<TMPro.TextMeshPro>(board, "textCountPointUpgrade");
            Assert.Equal("2", points.text);

            board.UpgradeLevelHero();
            board.UpgradeSkill(1);
            board.UpgradeSkill(1);
            board.UpgradeSkill(2);

            Assert.Equal(2, PlayerPrefs.GetInt("LevelHeroheroArcher"));
            Assert.Equal(2, StaticData.GetLevelSkillHero(TypeHero.heroArcher, 1));
            Assert.Equal("1", points.text);
            board.UpgradeSkill(0);
            board.UpgradeSkill(0); // no point left
            Assert.Equal(1, StaticData.GetLevelSkillHero(TypeHero.heroArcher, 0));

            board.ResetSkill();
            Assert.Equal("4", points.text);
            Assert.Equal(0, StaticData.GetLevelSkillHero(TypeHero.heroArcher, 1));
        }
    }
}
