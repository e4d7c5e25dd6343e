/*
 * Plays out three tray items and the main-tower upgrade on a running level. Each test builds the
 * slot's components on an inactive object and fills their private fields by name through Set. It
 * then activates the object and ticks one frame, so Awake and Start already find those references.
 * Drags and taps cross from the UI camera to the main camera as a player's finger would. The
 * asserts read stock counters, StaticData, money and object states after game time is run forward.
 * WalkingEnemy and GirlDefenseSoldier build the shared pieces: an enemy already on the move, and
 * the soldier that the reinforcement tray hands out.
 */
using Game.Tests.Level;
using tower;
using towerLand;
using UnityEngine;
using Xunit;

namespace Game.Tests.LevelItems
{
    /// <summary>Items dragged from the tray onto the map, on T2's level scene (LevelScene).</summary>
    public class ItemTests : LevelScene
    {
        // Where the item trays' slot stands in the UI camera's view.
        static readonly Vector3 TrayPoint = new Vector3(5, -4);

        /// <summary>
        /// Starts map 5 with waves of enemy kind 0 at speed 1 and calls the first wave. It then
        /// waits, within RunUntil's limit of 5, until exactly one Enemy_Sub exists. The extra
        /// second of play lets that enemy walk off its spawn point, so a later position check can
        /// tell whether it was stopped.
        /// </summary>
        GameObject WalkingEnemy()
        {
            EnemyKind(0, speed: 1);
            Waves(5, new[] { (0, 1) });
            StartLevel(map: 5, waves: true);
            CallFirstWave();
            Assert.True(RunUntil(() => Object.FindObjectsOfType<Enemy_Sub>().Length == 1, 5));
            Run(1f);
            return Object.FindObjectOfType<Enemy_Sub>().gameObject;
        }

        [Fact]
        public void FreezeDroppedOnAnEnemyStopsItAndSpendsOneItem()
        {
            GameObject enemy = WalkingEnemy();
            // Kept inactive while its fields are set, because Unity runs no Awake on an inactive
            // object.
            GameObject source = Inactive("freeze");
            SpriteRenderer ranger = Sprite(source, "ranger");
            ItemFreeze freeze = source.AddComponent<ItemFreeze>();
            Set(freeze, "rangerObj", ranger);
            Set(freeze, "ranger", 1.5f);
            // A mask with only EnemyLayer's bit set, so only objects on the enemy layer match the
            // freeze's checks.
            Set(freeze, "layerOpp", (LayerMask)(1 << EnemyLayer));
            ItemData data = ScriptableObject.CreateInstance<ItemData>();
            data.typeItem = TypeItem.freeze;
            data.maxCount = 1;
            data.source = source;
            // One freeze is owned, matching maxCount 1, so a single drop empties the stock.
            StaticData.SetOwnItem(TypeItem.freeze, 1);
            GameObject slot = Slot("tray freeze", TrayPoint);
            AdditionItemManager tray = slot.AddComponent<AdditionItemManager>();
            GameObject selected = Obj("selected", slot, false);
            SpriteRenderer icon = Sprite(slot, "icon");
            TMPro.TextMeshPro count = Text(slot, "count");
            Set(tray, "itemData", data);
            Set(tray, "selected", selected);
            Set(tray, "icon", icon);
            Set(tray, "countText", count);
            // Activated only after every Set, so the tray's startup code reads the item data and
            // UI references it was given; the tick then runs its first frame, which writes the
            // count.
            slot.SetActive(true);
            Engine.Tick(1 / 30f);
            Assert.Equal("1", count.text);

            // The drag starts on the slot as the UI camera sees it and ends over the enemy as the
            // main camera sees it.
            Drag(UiCamera, slot.transform.position, MainCamera, enemy.transform.position);
            // Taken right after the drop. After 3 s the enemy must still be exactly here; a
            // speed-1 walker would have moved if the freeze had not held.
            Vector3 frozenAt = enemy.transform.position;
            Assert.Equal(0, StaticData.GetOwnItem(TypeItem.freeze));
            Assert.Equal("0", count.text);
            // With the stock at 0, the icon's material has its _EffectAmount float at 1.
            Assert.Equal(1f, icon.material.GetFloat("_EffectAmount"));
            Run(3f);
            Assert.Equal(frozenAt, enemy.transform.position);

            // No stock left: pressing the slot selects nothing.
            Tap(UiCamera, slot.transform.position);
            Assert.False(selected.activeSelf);
        }

        [Fact]
        public void HellFireOnATowerLandBoostsItThenReloadsByVip()
        {
            StaticData.SetLevelPlayer(10); // VIP 10 takes 20 s off the 80 s reload
            GameObject archer = TowerKind(TypeTower.towerArcher, new[] { TowerLevel(100), TowerLevel(150), TowerLevel(200) },
                new[] { TowerLevel(300), TowerLevel(350) }, new[] { TowerLevel(400), TowerLevel(450) });
            StartLevel(map: 5);
            TowerLand land = Land(new Vector3(0, 2));
            GameObject built = Object.Instantiate(archer);
            built.GetComponent<ITower>().Level = 1; // as the build tray hands it out
            land.BuildTower(built, 0);
            Run(0.1f);
            // The built tower appears in listTower after a short run; Single also shows that it
            // was added only once.
            Assert.Single(land.listTower);

            GameObject slot = Slot("tray hell fire", TrayPoint);
            AdditionHellFireManager tray = slot.AddComponent<AdditionHellFireManager>();
            // Stays inactive throughout. The boost is read from land.isHellFire instead.
            GameObject fire = Obj("hell fire", null, false);
            fire.AddComponent<HellFireObj>();
            GameObject selected = Obj("selected", slot, false);
            Set(tray, "hellFireObj", fire);
            Set(tray, "selectedObj", selected);
            Set(tray, "lockObj", Obj("lock", slot, false));
            Set(tray, "iconRenderer", Sprite(slot, "icon"));
            Set(tray, "renderCountTimeHellFire", Sprite(slot, "fill fire"));
            Set(tray, "renderCountTimeReload", Sprite(slot, "fill reload"));
            slot.SetActive(true);
            Engine.Tick(1 / 30f);
            // Ready after the first frame, before any use.
            Assert.True(tray.CanGet());

            // Dropped on the land's position, which has the built archer on it.
            Drag(UiCamera, slot.transform.position, MainCamera, land.position);
            Assert.True(land.isHellFire);
            Assert.False(fire.activeSelf);
            Assert.False(tray.CanGet());
            // The boost is over by 8.2 s after the drop.
            Run(8.2f);
            Assert.False(land.isHellFire);
            // At 8.2 + 56 = 64.2 s after the drop the reload is still running, and by 69.2 s it
            // has finished. A 60 s reload (80 − 20) counted from the drop would be done before the
            // first check, so the reload starts later than the drop, in line with it running from
            // the end of the fire.
            Engine.Run(56f, 0.5f);
            Assert.False(tray.CanGet());
            Engine.Run(5f, 0.5f);
            Assert.True(tray.CanGet());
        }

        [Fact]
        public void MainTowerUpgradeIsConfirmedThenPaidAndRaisesItsRange()
        {
            StartLevel(map: 5);
            // The upgrade item sits on this layer, and layerUIUpgrade holds only this layer's bit,
            // so taps on the ring land on the item.
            int uiLayer = LayerMask.NameToLayer("UIUpgrade");
            // Components are added to the inactive object in this order and woken together when it
            // is activated.
            GameObject go = Inactive("towerMain");
            go.transform.position = new Vector3(-4, -2);
            GameObject body = Obj("body", go);
            Set(go.AddComponent<towerMain.TowerMain_Animation>(), "skeletonAnimation", body.AddComponent<Spine.Unity.SkeletonAnimation>());
            go.AddComponent<towerMain.TowerMain_Data>();
            towerMain.TowerMain_Display display = go.AddComponent<towerMain.TowerMain_Display>();
            GameObject ranger = Obj("ranger", go, false);
            GameObject next = Obj("next ranger", go);
            Set(next.AddComponent<Ranger>(), "lineRenderer", next.AddComponent<LineRenderer>());
            Set(display, "skins", new[] { "level1", "level2", "level3" });
            Set(display, "load", Sprite(go, "load"));
            Set(display, "rangerObj", ranger);
            Set(display, "rangerNextObj", next.GetComponent<Ranger>());
            Set(display, "scaleRangerRenderer", Sprite(go, "scale ranger"));
            go.AddComponent<towerMain.TowerMain_Init>();
            go.AddComponent<towerMain.TowerMain_Action>();
            towerMain.TowerMain main = go.AddComponent<towerMain.TowerMain>();
            towerMain.TowerMain_Upgrade upgrade = go.AddComponent<towerMain.TowerMain_Upgrade>();

            GameObject circle = Obj("circle", go, false);
            upgradeTowerInGame.ItemUpgradeTowerMain item = Item<upgradeTowerInGame.ItemUpgradeTowerMain>(circle, "upgrade item");
            GameObject itemObj = item.gameObject;
            itemObj.layer = uiLayer;
            itemObj.transform.localPosition = new Vector3(0, 1);
            // Upgrade is wired to onAction. The first tap only opens confirmObj; the second tap
            // raises onAction, and that is when money is taken.
            Get<UnityEngine.Events.UnityEvent>(item, "onAction").AddListener(upgrade.Upgrade);
            GameObject confirm = Get<GameObject>(item, "confirmObj");
            TMPro.TextMeshPro cost = Text(itemObj, "cost");
            Set(item, "levelObjs", new[] { Obj("l1", itemObj), Obj("l2", itemObj), Obj("l3", itemObj) });
            Set(item, "costText", cost);
            Set(item, "towerMain", main);
            Set(item, "icon", Sprite(itemObj, "icon"));
            Set(item, "iconConfirm", Sprite(itemObj, "icon confirm"));
            upgradeTowerInGame.CircleUpgradeTowerMain circleMain = circle.AddComponent<upgradeTowerInGame.CircleUpgradeTowerMain>();
            Set(circleMain, "itemUpgradeTowerMain", item);
            Set(upgrade, "upgradeObj", circle);
            Set(upgrade, "circleUpgradeTowerMain", circleMain);
            Set(upgrade, "layerUIUpgrade", (LayerMask)(1 << uiLayer));
            go.SetActive(true);
            Engine.Tick(1 / 30f);
            // Money is set after the first frame and before the ring is shown, so the
            // affordability checks see 25000.
            Control.Money = 25000;

            upgrade.ShowCircleUpgrade(true);
            Engine.Tick(1 / 30f);
            // The cost shown for level 2 is 10000.
            Assert.Equal("10000", cost.text);
            Tap(MainCamera, itemObj.transform.position);
            Assert.True(confirm.activeSelf);
            // The first tap only asks for confirmation, so nothing has been paid yet.
            Assert.Equal(25000, Control.Money);
            Tap(MainCamera, itemObj.transform.position);

            // The confirmed tap pays 25000 − 10000 = 15000. It also raises the level to 2, the
            // range to 4, the next cost to 20000 and the skin to level2.
            Assert.Equal(15000, Control.Money);
            Assert.Equal(2, main.Level);
            Assert.Equal(4f, main.ranger);
            Assert.Equal("20000", cost.text);
            Assert.Equal("level2", body.GetComponent<Spine.Unity.SkeletonAnimation>().Skeleton.Skin.Name);
            // 15000 is short of the 20000 that level 3 costs: the taps are refused.
            Tap(MainCamera, itemObj.transform.position);
            // This second tap would have confirmed, but it is refused too, so neither the money
            // nor the level changes.
            Tap(MainCamera, itemObj.transform.position);
            Assert.Equal(15000, Control.Money);
            Assert.Equal(2, main.Level);

            // A tap away from the ring closes it.
            Tap(MainCamera, new Vector3(4, 3));
            Assert.False(circle.activeSelf);
        }

        /// <summary>The reinforcement soldier the tray hands out: a girl-defense soldier of one level.</summary>
        static GameObject GirlDefenseSoldier()
        {
            // A single ArmyData entry in Soldier_Data's array, next to a single skin, gives the
            // soldier one level with 1000 HP and 30 damage.
            ArmyData data = ScriptableObject.CreateInstance<ArmyData>();
            data.maxHp = 1000;
            data.damage = 30;
            data.ranger = 0.5f;
            data.distanceCheckAttack = 1;
            data.speedMove = 1;
            GameObject go = ArmyUnit<Character_Receive>("girlDefense");
            Set(go.AddComponent<soldier.Soldier_Data>(), "data", new[] { data });
            soldier.SoldierGirlDefense_Attack attack = go.AddComponent<soldier.SoldierGirlDefense_Attack>();
            // The same enemy-only mask is used for attacking here and for
            // AdditionSoldierGirlDefense's layerOpponent below.
            Set(attack, "layerOpp", (LayerMask)(1 << EnemyLayer));
            Set(attack, "stateAttacks", new[] { "attack" });
            Set(attack, "stateIdle", "idle");
            Set(attack, "eventAttack", "hit");
            go.AddComponent<Army_AutoHeal>();
            IdleAction<Army_ActionIdle>(go);
            soldier.Soldier_Display display = go.AddComponent<soldier.Soldier_Display>();
            Set(display, "skeletonAnimation", go.GetComponentInChildren<Spine.Unity.SkeletonAnimation>(true));
            Set(display, "skins", new[] { "level1" });
            Set(display, "selectedObj", Obj("selected", go, false));
            go.AddComponent<soldier.Soldier_Control>();
            go.AddComponent<soldier.Soldier_Sub>();
            soldier.SoldierGirlDefense_Life life = go.AddComponent<soldier.SoldierGirlDefense_Life>();
            Set(life, "lifeObj", Obj("life", go));
            // soldierGirlDefense_Life points at the SoldierGirlDefense_Life instance added just
            // above, so both components share one life object.
            AdditionSoldierGirlDefense addition = go.AddComponent<AdditionSoldierGirlDefense>();
            Set(addition, "layerOpponent", (LayerMask)(1 << EnemyLayer));
            Set(addition, "stateApear", "appear");
            Set(addition, "stateIdle", "idle");
            Set(addition, "soldierGirlDefense_Life", life);
            return go;
        }

        [Fact]
        public void ReinforcementLandsOnTheDropHittingTheEnemyAndLeavesAfterFortySeconds()
        {
            GameObject enemy = WalkingEnemy();
            GameObject slot = Slot("tray girl defense", TrayPoint);
            AdditionItemGirlDefenseManager tray = slot.AddComponent<AdditionItemGirlDefenseManager>();
            GameObject selected = Obj("selected", slot, false);
            Set(tray, "selectedObj", selected);
            // The tray is given the soldier built above as the source for what it hands out.
            Set(tray, "itemSource", GirlDefenseSoldier());
            TMPro.TextMeshPro countText = Text(slot, "count");
            Set(tray, "countText", countText);
            Set(tray, "load", Sprite(slot, "load"));
            Set(tray, "icon", Sprite(slot, "icon"));
            Set(tray, "loaded", Obj("loaded", slot, false));
            slot.SetActive(true);
            Engine.Tick(1 / 30f);

            // The drop point is the enemy's position at that moment.
            Vector3 drop = enemy.transform.position;
            Drag(UiCamera, slot.transform.position, MainCamera, drop);
            soldier.Soldier_Sub girl = Object.FindObjectOfType<soldier.Soldier_Sub>();
            Assert.NotNull(girl);
            // Only x and y are compared, since the casts to Vector2 drop z.
            Assert.Equal((Vector2)drop, (Vector2)girl.transform.position);
            // The enemy is already down to 70 within the same drag, so the soldier's hit (data
            // damage 30) happens on landing, not after a later attack cycle.
            Assert.Equal(70, enemy.GetComponent<ICharacter_Healthy>().Hp);
            // Dropping the soldier clears the slot's selection.
            Assert.False(selected.activeSelf);

            // Still present 39 s after the drop and gone by 41 s: the soldier leaves in that
            // window.
            Engine.Run(39f, 0.1f);
            Assert.True(girl.gameObject.activeSelf);
            Engine.Run(2f, 0.1f);
            Assert.False(girl.gameObject.activeSelf);

            // The tray starts with one charge of two and reloads one every 50 s of play.
            Assert.Equal("0", countText.text);
            // The count is still "0" at 41 s and reads "1" by 51 s, consistent with a charge
            // reloading every 50 s of play.
            Engine.Run(10f, 0.1f);
            Assert.Equal("1", countText.text);
        }
    }
}
