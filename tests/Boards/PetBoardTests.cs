/*
 * Exercises the menu's pet board: unlocking a pet for crystals, upgrading its level for gems,
 * spending and resetting skill points, the map gate, the VIP discount, the gem-shop fallback and a
 * store-only pet. OpenPetBoard builds the board's components on one inactive object, runs
 * BoardPet_Control.RunCache while it is hidden, then opens it through a new Menu_BoardManager.
 * Each test sets map, currency and unlock prefs before OpenPetBoard, because the map gate is
 * checked when the board opens.
 */
using pet;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boards
{
    public class PetBoardTests : BoardTest
    {
        BoardPet_Control control;
        BoardPet_Handle handle;
        PetItem dog, dragon, machine;

        /// <summary>The menu's pet board with a slot for each shipped pet (dog, dragon, machine), opened from the menu.</summary>
        void OpenPetBoard()
        {
            dog = Build<PetItem>();
            dragon = Build<PetItem>();
            machine = Build<PetItem>();
            GameObject go = new GameObject("boardPet");
            // The object stays inactive while its components are added and wired, so none wakes
            // before its fields are set.
            go.SetActive(false);
            // The slot order dog, dragon, machine gives the fields the pets the tests later
            // select.
            Set(go.AddComponent<BoardPet_SetupListPet>(), "petItems", new[] { dog, dragon, machine });
            Wire(go.AddComponent<BoardPet_ShowPet>());
            Wire(go.AddComponent<BoardPet_SetupUI>());
            handle = go.AddComponent<BoardPet_Handle>();
            Wire(handle);
            control = go.AddComponent<BoardPet_Control>();
            control.RunCache(); // the scene's RunCache object calls it while the board is still hidden
            Build<Menu_BoardManager>(null, ("boardPet", go)).OpenBoardPet();
        }

        [Fact]
        public void UnlockUpgradeAndSpendSkillPointsOnAPet()
        {
            Menu();
            SavePrefs.SetInt("MapCurrent", 19); // pets open after map 18
            MenuManager.Crystals = 1000;
            MenuManager.Gems = 1000;
            OpenPetBoard();

            control.SelectPet(dragon);
            handle.UnlockPet();
            // Unlocking the dragon takes 400 crystals, from 1000 to 600, and also makes it the pet
            // in use.
            Assert.Equal(600, MenuManager.Crystals);
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockPetpetDragon"));
            Assert.Equal((int)TypePet.petDragon, PlayerPrefs.GetInt("PetUse"));

            handle.UpgradeLevel(); // 500 + 200 x next level (2)
            // 1000 less the 900 upgrade leaves 100, read back from the saved prefs.
            Assert.Equal(100, PlayerPrefs.GetInt("Gems"));
            Assert.Equal(2, PlayerPrefs.GetInt("LevelPetpetDragon"));
            Assert.Equal("2", Get<TMPro.TextMeshPro>(dragon, "levelText").text);

            handle.PlusLevelSkill(1);
            handle.PlusLevelSkill(1);
            Assert.Equal(2, StaticData.GetLevelSkillPet(TypePet.petDragon, 1));
            // The point counter is on BoardPet_ShowPet, the sibling component, and is read after
            // the two points are spent.
            Assert.Equal("4", Get<TMPro.TextMeshPro>(handle.GetComponent<BoardPet_ShowPet>(), "pointUpgradeSkillText").text);
            handle.ResetSkill();
            Assert.Equal(0, StaticData.GetLevelSkillPet(TypePet.petDragon, 1));
        }

        [Fact]
        public void PetBoardStaysClosedBeforeMap19()
        {
            Menu();
            OpenPetBoard();
            // With MapCurrent not set, opening shows BoardNotice naming map 18 and leaves boardPet
            // hidden.
            BoardNotice notice = Get<BoardNotice>(Menu_BoardManager.Instance, "boardNotice");
            Assert.True(notice.gameObject.activeSelf);
            Assert.Equal("18", Get<TMPro.TextMeshPro>(notice, "describeText").text); // "noticeRequestMap" is "@"
            Assert.False(Get<GameObject>(Menu_BoardManager.Instance, "boardPet").activeSelf);
        }

        // The next level costs 500 + 200 x level, less the VIP level's reducePriceUpgradePet percent, truncated.
        [Theory]
        [InlineData(0, 900)]
        [InlineData(2, 882)]
        [InlineData(6, 810)]
        [InlineData(12, 675)]
        public void VipLevelCutsThePetUpgradePrice(int vipLevel, int price)
        {
            Menu();
            SavePrefs.SetInt("MapCurrent", 19);
            // Unlocked directly, the dog starts at level 1, so the upgrade goes to level 2 at 500
            // + 200 x 2 = 900 before any discount; the rows give 882 (2 percent off), 810 (10
            // percent) and 675 (25 percent).
            StaticData.UnlockPet(TypePet.petDog, true);
            ExpPlayerStatic.SetLevel(vipLevel);
            MenuManager.Gems = 1000;
            OpenPetBoard();
            control.SelectPet(dog);

            handle.UpgradeLevel();

            Assert.Equal(1000 - price, MenuManager.Gems);
            Assert.Equal(2, StaticData.GetLevelPet(TypePet.petDog));
        }

        [Fact]
        public void PetUpgradeWithoutEnoughGemsOpensTheGemShop()
        {
            Menu();
            SavePrefs.SetInt("MapCurrent", 19);
            StaticData.UnlockPet(TypePet.petDog, true);
            // 899 is one gem short of the 900 the undiscounted level-2 upgrade costs.
            MenuManager.Gems = 899;
            OpenPetBoard();
            control.SelectPet(dog);

            handle.UpgradeLevel();

            Assert.Equal(899, MenuManager.Gems);
            Assert.Equal(1, StaticData.GetLevelPet(TypePet.petDog));
            Assert.True(Get<GameObject>(Menu_BoardManager.Instance, "boardShop").activeSelf);
        }

        // The machine is sold in the store (unlock_pet_machine), not for crystals.
        [Fact]
        public void StorePetUnlocksOnlyWhenTheStorePays()
        {
            Menu();
            // A Purchaser is made so the machine's unlock goes through the store billing.
            Make<Purchaser>();
            SavePrefs.SetInt("MapCurrent", 19);
            MenuManager.Crystals = 5000;
            OpenPetBoard();
            control.SelectPet(machine);

            handle.UnlockPet();
            Assert.False(StaticData.IsUnlockPet(TypePet.petMachine));
            // After PayNext for the machine's product, the second UnlockPet unlocks it.
            Store.Billing.PayNext(PurchaseID.id_unlock_pet_machine);
            handle.UnlockPet();

            Assert.True(StaticData.IsUnlockPet(TypePet.petMachine));
            // Crystals stay at 5000: the machine is not bought with them.
            Assert.Equal(5000, MenuManager.Crystals);
        }
    }
}
