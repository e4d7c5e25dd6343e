using hero;
using boardHero;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boards
{
    public class HeroBoardTests : BoardTest
    {
        BoardHero_ShowHero board;
        HeroItem[] slots;
        HeroItem archer, wizard;

        /// <summary>The menu's hero board with count slots (the shipped heroes by indexShop: archer, wizard, ...), opened from the menu.</summary>
        void OpenHeroBoard(int count = 2)
        {
            slots = new HeroItem[count];
            for (int i = 0; i < count; i++) slots[i] = Build<HeroItem>();
            (archer, wizard) = (slots[0], slots[1]);
            GameObject go = new GameObject("boardHero");
            go.SetActive(false);
            Set(go.AddComponent<BoardHero_Setup>(), "heroItems", slots);
            board = go.AddComponent<BoardHero_ShowHero>();
            Set(board, "skillDisplays", new[] { Child(board).transform, Child(board).transform, Child(board).transform });
            Wire(board);
            BoardHero_Control control = go.AddComponent<BoardHero_Control>();
            go.SetActive(true);
            control.RunCache(); // the scene's RunCache object calls it on Awake
            Build<Menu_BoardManager>(null, ("boardHero", go)).OpenBoardHero();
        }

        [Fact]
        public void UnlockHeroForCrystalsThenUseIt()
        {
            Menu();
            MenuManager.Crystals = 500;
            OpenHeroBoard();
            Assert.Equal("Archer", Get<TMPro.TextMeshPro>(board, "textNameHero").text);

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
            PopupShowInfo_Skill_HasIntrinsic popup = Get<PopupShowInfo_Skill_HasIntrinsic>(board, "popupShowInfo_Skill");
            Set(popup, "posArrows", new[] { popup.transform, popup.transform, popup.transform });
            board.ShowInfoSkill(2); // reads the hero's third large skill icon
            Assert.True(popup.gameObject.activeSelf);
        }

        // The fire hero is sold in the store under PurchaseID's hero product, not for crystals.
        [Fact]
        public void StoreHeroUnlocksOnlyWhenTheStorePays()
        {
            Menu();
            Make<Purchaser>();
            MenuManager.Crystals = 5000;
            OpenHeroBoard(3);
            board.ShowHero(slots[2]);
            Assert.Equal("$2.99", Get<TMPro.TextMeshPro>(board, "textCostHero").text);

            board.UnlockHero();
            Assert.False(StaticData.IsUnlockHero(TypeHero.heroFire));
            Store.Billing.PayNext(PurchaseID.id_unlock_heroes_scorch_blaze);
            board.UnlockHero();

            Assert.True(StaticData.IsUnlockHero(TypeHero.heroFire));
            Assert.Equal(5000, MenuManager.Crystals);
        }

        // The devil (a hidden hero) takes a slot only once a level has opened it; the last slot stays empty till then.
        [Theory]
        [InlineData(0, TypeHero.heroKnight)]
        [InlineData(1, TypeHero.heroDevil)]
        public void DevilJoinsTheBoardOnlyOnceOpened(int open, TypeHero fourth)
        {
            SavePrefs.SetInt("OpenheroDevil", open);
            Menu();
            OpenHeroBoard(6);

            Assert.Equal(fourth, slots[3].heroDatabase.typeHero);
            Assert.Equal(open == 1, slots[5].Active);
        }
    }
}
