/*
 * Drives a running level scene through the tower flow with simulated input and frame steps. It
 * covers dragging a tower from its tray onto a land, waiting out its build time, opening the ring
 * menu on the land, buying normal and branch upgrades, selling, and losing the fort. Each test
 * first calls Level to register the archer's price table, start map 5 and find the land and tray,
 * so the fields and helpers are only valid after it. BuildArcher builds on DragTowerToLand and
 * returns the tower once it stands. Most tests then tap the land so the ring menu is open before
 * calling CircleHandle.
 */
using tower;
using towerLand;
using UnityEngine;
using Xunit;

namespace Game.Tests.Level
{
    public class TowerTests : LevelScene
    {
        /// <summary>
        /// World point of the single empty land on map 5; it is both the drag target and the tap
        /// point that opens the ring menu.
        /// </summary>
        static readonly Vector3 LandPoint = new Vector3(0, 2);
        TowerLand land;
        /// <summary>
        /// Tray slot the archer is dragged from; its position is in UI camera space, so the drag
        /// converts between the two cameras.
        /// </summary>
        getTower.AdditionTowerManager tray;

        /// <summary>
        /// Map 5 (upgrades open) with one empty land and the archer's tray slot; archer levels 1-3
        /// cost 100, 150, 200, branch 4 steps 300, 350, branch 5 steps 400, 450.
        /// </summary>
        void Level()
        {
            // Each TowerLevel pairs a price with a range; the range asserts in the tests (2, 2.5,
            // 3.5) read straight from this table.
            TowerKind(TypeTower.towerArcher,
                new[] { TowerLevel(100, 2), TowerLevel(150, 2.5f), TowerLevel(200, 3) },
                new[] { TowerLevel(300, 3.5f), TowerLevel(350, 3.5f) },
                new[] { TowerLevel(400, 3), TowerLevel(450, 3) });
            StartLevel(map: 5);
            land = Land(LandPoint);

            tray = TowerTray(TypeTower.towerArcher, 1, new Vector3(6, -4));
            // One frame step after setup, so the level's objects have updated once before any test
            // input.
            Engine.Tick(1 / 30f);
        }

        void DragTowerToLand()
        {
            Drag(UiCamera, tray.transform.position, MainCamera, LandPoint);
        }

        ITower BuildArcher()
        {
            DragTowerToLand();
            // Waits until the tower stands, bounded by the 3 given to RunUntil, and fails the test
            // if it never does; because of the build delay, listTower is still empty right after
            // the drop.
            Assert.True(RunUntil(() => land.listTower.Count == 1, 3));
            return land.listTower[0];
        }

        [Fact]
        public void DraggedTowerIsPaidOnDropAndStandsAfterItsBuildTime()
        {
            Level();
            Assert.Equal("100", tray.GetComponentInChildren<TMPro.TextMeshPro>().text);

            DragTowerToLand();
            // Payment happens at the drop, not at completion: the asserts imply 800 gold at the
            // start, less the level-1 price of 100.
            Assert.Equal(700, Control.Money);
            Assert.Equal("700", MoneyText.text);
            Assert.Empty(land.listTower);
            // The land is still empty after 1.7 s but has a tower by 1.9 s, so the build time lies
            // between the two.
            Run(1.7f);
            Assert.Empty(land.listTower);
            Run(0.2f);
            ITower archer = Assert.Single(land.listTower);
            Assert.Equal(1, archer.Level);
            // land.cost starts at the build price and grows with each purchase; selling refunds a
            // third of it.
            Assert.Equal(100, land.cost);
            Assert.Equal(2f, land.ranger);
        }

        [Fact]
        public void TappingABuiltLandOpensTheRingWithNextPriceAndRefund()
        {
            Level();
            BuildArcher();

            Tap(MainCamera, LandPoint);
            Assert.True(Circle.activeSelf);
            Assert.Same(land.gameObject, Circle.transform.parent.gameObject);
            Assert.True(CircleTowerItems[0].gameObject.activeSelf);
            // The second ring slot stays hidden for this land.
            Assert.False(CircleTowerItems[1].gameObject.activeSelf);
            Assert.Equal("150", Get<TMPro.TextMeshPro>(CircleTowerItems[0], "textCostUpgrade").text);
            // Refund of a level-1 archer: 100 / 3, rounded down, is 33.
            Assert.Equal("+33", Get<TMPro.TextMeshPro>(CircleSell, "textCost").text);

            // A tap away from the land closes the ring.
            Tap(MainCamera, new Vector3(5, -3));
            Assert.False(Circle.activeSelf);
        }

        [Fact]
        public void UpgradeRaisesTheLevelAndSpendsItsPrice()
        {
            Level();
            ITower archer = BuildArcher();
            Tap(MainCamera, LandPoint);

            CircleHandle.UpgradeNormal(0);
            Assert.Equal(2, archer.Level);
            // 700 - 150 = 550; the item label then shows the level-3 price.
            Assert.Equal(550, Control.Money);
            Assert.Equal(2.5f, land.ranger);
            Assert.Equal("200", Get<TMPro.TextMeshPro>(CircleTowerItems[0], "textCostUpgrade").text);
            CircleHandle.UpgradeNormal(0);
            Assert.Equal(3, archer.Level);
            // 550 - 200 = 350, mirrored in the money text.
            Assert.Equal(350, Control.Money);
            Assert.Equal("350", MoneyText.text);
        }

        [Fact]
        public void BranchUpgradeTakesOneBranchAndClosesTheOther()
        {
            Level();
            // Enough gold for the whole path: 100 + 150 + 200 + 300 + 350 = 1100.
            Control.Money = 2000;
            ITower archer = BuildArcher();
            Tap(MainCamera, LandPoint);
            CircleHandle.UpgradeNormal(0);
            CircleHandle.UpgradeNormal(0);

            // Opens the branch choices after level 3; slot 0 shows the first step of the 4 branch,
            // and slot 1 the first step of the 5 branch.
            CircleHandle.ShowExtraUpgrade(0);
            Assert.Equal("300", Get<TMPro.TextMeshPro>(CircleExtraItems[0], "textCostUpgrade").text);
            Assert.Equal("400", Get<TMPro.TextMeshPro>(CircleExtraItems[1], "textCostUpgrade").text);
            // Argument 4 picks the 4 branch: the tower's Level becomes 4, and LevelExtra1 counts
            // the steps taken within that branch.
            CircleHandle.UpgradeExtra(4);
            Assert.Equal(4, archer.Level);
            Assert.Equal(1, archer.LevelExtra1);
            Assert.Equal(2000 - 100 - 150 - 200 - 300, Control.Money);
            Assert.Equal(3.5f, land.ranger);
            Assert.Equal("350", Get<TMPro.TextMeshPro>(CircleExtraItems[0], "textCostUpgrade").text);
            // Taking one branch locks the other.
            Assert.True(Get<GameObject>(CircleExtraItems[1], "lockBranch").activeSelf);
            CircleHandle.UpgradeExtra(4);
            Assert.Equal(2, archer.LevelExtra1);
            // The 4 branch has two steps, so after the second step its label reads Max.
            Assert.Equal("Max", Get<TMPro.TextMeshPro>(CircleExtraItems[0], "textCostUpgrade").text);
        }

        [Fact]
        public void SellingRefundsAThirdAndEmptiesTheLand()
        {
            Level();
            ITower archer = BuildArcher();
            Tap(MainCamera, LandPoint);
            CircleHandle.UpgradeNormal(0);

            CircleHandle.ConfirmSell();
            // After one upgrade the land holds 100 + 150 = 250; 250 / 3, rounded down, is 83,
            // shown in the confirm text.
            Assert.Contains(">83<", Get<TMPro.TextMeshPro>(SellInfo, "textDescription").text);
            CircleHandle.SellTower();
            Assert.Equal(550 + 83, Control.Money);
            Assert.Empty(land.listTower);
            Assert.Equal(0, land.cost);
            // The tower's object is deactivated, and the land accepts a new archer afterwards.
            Assert.False(((Component)archer).gameObject.activeSelf);
            Assert.False(Circle.activeSelf);
            Assert.True(land.CanBuild(TypeTower.towerArcher));
        }

        [Fact]
        public void UpgradeItemAsksAConfirmTapAndRefusesWhatGoldCannotPay()
        {
            Level();
            ITower archer = BuildArcher();
            Tap(MainCamera, LandPoint);
            Vector3 item = CircleTowerItems[0].transform.position;

            // Exactly the level-2 price: the first tap only selects the item, and the second pays
            // and leaves 0.
            Control.Money = 150;
            Tap(MainCamera, item);
            Assert.Equal(1, archer.Level);
            Tap(MainCamera, item);
            Assert.Equal(2, archer.Level);
            Assert.Equal(0, Control.Money);

            // One short of the level-3 price of 200: both taps leave the level and gold unchanged,
            // and the ring stays open.
            Control.Money = 199;
            Tap(MainCamera, item);
            Tap(MainCamera, item);
            Assert.Equal(2, archer.Level);
            Assert.Equal(199, Control.Money);
            Assert.True(Circle.activeSelf);
        }

        [Fact]
        public void FortTakesHitsAndItsFallLocksAndSellsTheTowersAndEndsTheLevel()
        {
            Level();
            ITower archer = BuildArcher();
            CharacterData data = ScriptableObject.CreateInstance<CharacterData>();
            data.maxHp = 100;
            // Built inactive so every field is assigned with Set before SetActive(true) wakes the
            // components.
            Fort_Control fort = MakeInactive<Fort_Control>("fort");
            Set(fort.gameObject.AddComponent<Fort_Data>(), "fortData", data);
            fort.gameObject.AddComponent<Fort_Healthy>();
            Fort_Display display = fort.gameObject.AddComponent<Fort_Display>();
            GameObject bar = Child(fort, "blood bar");
            SpriteRenderer body = Child(fort, "body").AddComponent<SpriteRenderer>();
            Sprite dead = new Sprite { name = "dead" };
            Set(display, "bloodBar", bar);
            Set(display, "blood", Child(fort, "blood"));
            Set(display, "body", body);
            Set(display, "skinDie", dead);
            GameObject wreck = Child(fort, "wreck", false);
            Set(fort.gameObject.AddComponent<Fort_Die>(), "effDie", wreck);
            Set(fort.gameObject.AddComponent<Fort_Receive>(), "fort", Child(fort, "flash", false));
            GameObject part = Child(fort, "gate");
            // The gate is a separate part linked to the fort through fort_Control; the test hits
            // the gate, not the fort itself.
            part.AddComponent<FortPart_Control>().fort_Control = fort;
            part.AddComponent<FortPart_Receive>();
            fort.gameObject.SetActive(true);
            Engine.Tick(1 / 30f);
            ICharacter_Receive gate = part.GetComponent<ICharacter_Receive>();

            gate.Hit(60, null, 0);
            // Losing 60 of 100 hp leaves 40 percent, shown as the bar's x scale.
            Assert.Equal(0.4f, bar.transform.localScale.x, 3);
            gate.Hit(40, null, 0);
            Engine.Tick(1 / 30f);
            // Hp reaches 0, and one frame later the archer is no longer active.
            Assert.False(archer.active);
            // The wreck, the dead sprite, the emptied and hidden land and the end of the level all
            // appear only after a delay under 4.1 s.
            Run(4.1f);
            Assert.True(wreck.activeSelf);
            Assert.Same(dead, body.sprite);
            Assert.Equal(0, Control.Healthy);
            Assert.Empty(land.listTower);
            Assert.False(land.gameObject.activeSelf);
            Assert.True(EndGame.endGame);
        }

        // The land's value adds up every price paid on it (build, upgrades, branch steps); selling
        // refunds a third of it, rounded down.
        [Theory]
        [InlineData(0, 0, 33)]
        [InlineData(2, 0, 150)]
        [InlineData(2, 2, 366)]
        public void SellRefundsAThirdOfAllPaidOnTheLand(int upgrades, int branchSteps, int refund)
        {
            Level();
            // Ample gold, so no purchase in any row is refused.
            Control.Money = 5000;
            BuildArcher();
            Tap(MainCamera, LandPoint);
            for (int i = 0; i < upgrades; i++) CircleHandle.UpgradeNormal(0);
            // Branch steps need the branch choices open first.
            if (branchSteps > 0) CircleHandle.ShowExtraUpgrade(0);
            for (int i = 0; i < branchSteps; i++) CircleHandle.UpgradeExtra(4);
            int money = Control.Money;

            // Rows: 100 / 3 = 33; 100 + 150 + 200 = 450, and 450 / 3 = 150; 450 + 300 + 350 =
            // 1100, and 1100 / 3 rounds down to 366.
            Assert.Equal("+" + refund, Get<TMPro.TextMeshPro>(CircleSell, "textCost").text);
            CircleHandle.SellTower();
            Assert.Equal(money + refund, Control.Money);
        }
    }
}
