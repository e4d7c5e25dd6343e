using Spine.Unity;
using tower;
using towerLand;
using UnityEngine;
using Xunit;

namespace Game.Tests.Level
{
    public class CannonTests : LevelScene
    {
        // Map points stand at z = y, as the enemies do; the around attack measures in 3D.
        static readonly Vector3 LandPoint = new Vector3(0, 2, 2);

        static TowerData[] Levels(int count)
        {
            TowerData[] levels = new TowerData[count];
            for (int i = 0; i < count; i++)
            {
                TowerData_Cannon data = ScriptableObject.CreateInstance<TowerData_Cannon>();
                data.cost = 100;
                data.ranger = 2;
                data.timeAttack = 1;
                data.timeAttackAround = data.timeAttackSuperRocket = 3;
                data.damageAttackAround = data.damageAttackSuperRocket = 100;
                levels[i] = data;
            }
            return levels;
        }

        /// <summary>
        /// The cannon (each level and branch step 100, range 2): looks 1-5 have a skeleton and a
        /// barrel whose shot fires no cannonball here; look 4's skeleton plays the around attack on
        /// track 1 ("around", 1 s, blow "aroundHit" at 0.8 s).
        /// </summary>
        static void CannonKind()
        {
            GameObject go = TowerKind<TowerCannon_Action, TowerCannon_Control, Tower_Sub>(TypeTower.towerCannon, Levels(3), Levels(2), Levels(2));
            TowerCannon_Level[] barrels = new TowerCannon_Level[5];
            SkeletonAnimation[] skeletons = new SkeletonAnimation[6];
            for (int i = 1; i < skeletons.Length; i++)
            {
                skeletons[i] = go.transform.Find("level" + i).gameObject.AddComponent<SkeletonAnimation>();
                if (i == 4) skeletons[i].skeletonDataAsset = Skeleton("around", 1, ("aroundHit", 0.8f));
                barrels[i - 1] = skeletons[i].gameObject.AddComponent<TowerCannon_Level>();
                Set(barrels[i - 1], "skeletonAnimation", skeletons[i]);
                Set(barrels[i - 1], "stateIdle", "idle");
                Set(barrels[i - 1], "stateAttack", "attack");
                Set(barrels[i - 1], "eventAttacks", new string[0]);
            }
            LayerMask enemies = 1 << EnemyLayer;
            TowerCannon_Action action = go.GetComponent<TowerCannon_Action>();
            Set(action, "layerOpp", enemies);
            action.ListCanAttack.Add(TypeCharacterMove.run);
            Set(action, "towerCannon_Levels", barrels);
            TowerCannon_AroundAttack around = go.AddComponent<TowerCannon_AroundAttack>();
            Set(around, "layerOpp", enemies);
            Set(around, "skeletonAnimation", skeletons[4]);
            Set(around, "stateSuperAttack", "around");
            Set(around, "eventSuperAttack", "aroundHit");
            Set(go.AddComponent<TowerCannon_SuperRocket>(), "skeletonAnimation", skeletons[5]);
        }

        ITower BuildUpToBranchFour(TowerLand land, getTower.AdditionTowerManager tray)
        {
            Drag(UiCamera, tray.transform.position, MainCamera, LandPoint);
            Assert.True(RunUntil(() => land.listTower.Count == 1, 3));
            Tap(MainCamera, LandPoint);
            CircleHandle.UpgradeNormal(0);
            CircleHandle.UpgradeNormal(0);
            CircleHandle.ShowExtraUpgrade(0);
            CircleHandle.UpgradeExtra(4);
            return land.listTower[0];
        }

        // A cannon sold in the middle of its around attack drops it: when the tray hands the same
        // cannon out again and it reaches branch 4, only its new attack loop hits (first blow
        // 1 s + 0.8 s after the upgrade).
        [Fact]
        public void SoldCannonsAroundAttackNeverLandsLater()
        {
            CannonKind();
            EnemyKind(0, maxHp: 1000);
            Waves(5, new[] { (0, 1) });
            StartLevel(map: 5, waves: true);
            Control.Money = 5000;
            TowerLand land = Land(LandPoint);
            getTower.AdditionTowerManager tray = TowerTray(TypeTower.towerCannon, 3, new Vector3(6, -4));
            Engine.Tick(1 / 30f);
            GameObject enemy = EnemyAt(LandPoint + new Vector3(0.6f, 0));
            Character_Control enemyHealth = enemy.GetComponent<Character_Control>();

            ITower cannon = BuildUpToBranchFour(land, tray);
            SkeletonAnimation look4 = ((Component)cannon).transform.Find("level4").GetComponent<SkeletonAnimation>();
            Assert.True(RunUntil(() => look4.AnimationState.GetCurrent(1)?.Animation.Name == "around", 3));
            CircleHandle.SellTower();

            Assert.Same(cannon, BuildUpToBranchFour(land, tray));
            Run(1.2f);
            Assert.Equal(1000f, enemyHealth.Hp);
            Run(1);
            Assert.Equal(900f, enemyHealth.Hp);
        }
    }
}
