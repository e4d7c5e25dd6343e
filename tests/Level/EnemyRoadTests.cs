/*
 * Checks how the level spawns and runs enemies. The three cases are a wave group that gets
 * skipped, a Clakals that releases followers onto lanes, and an enemy that switches off the towers
 * of a nearby land. Each test registers its enemy kinds and wave data before StartLevel, because
 * the spawner and the road preview read them when the scene wakes. Then it calls the first wave or
 * places an enemy with EnemyAt, runs frames and checks the live enemies that OfKind finds.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests.Level
{
    public class EnemyRoadTests : LevelScene
    {
        static Enemy_Sub[] OfKind(int index)
        {
            return System.Array.FindAll(Object.FindObjectsOfType<Enemy_Sub>(), e => e.enemyData.index == index);
        }

        // Enemy 15 stays away once the devil hero is open; later groups keep the roads planned for them.
        [Fact]
        public void SkippedEnemyFifteenLeavesLaterGroupsOnTheirOwnRoads()
        {
            // Kinds 0 to 14 are registered as plain run walkers, so every index up to 15 has a
            // prefab and data.
            for (int i = 0; i < 15; i++) EnemyKind(i);
            // Kind 15 asks for a fly road, and the map has only its run road until the fly road is
            // added below.
            EnemyKind(15).typeRoad = TypeCharacterMove.fly;
            SavePrefs.SetInt("OpenheroDevil", 1);
            // One wave of two groups: two enemies of kind 15, then one of kind 0.
            Waves(1, new[] { (15, 2), (0, 1) });
            StartLevel(map: 1, waves: true);
            // The map's fly road, added before the level first reads its roads.
            GameObject road = Obj("flyRoad", Map.transform.Find("roads").gameObject, false);
            road.AddComponent<road.Road_Data>().typeMove = TypeCharacterMove.fly;
            road.AddComponent<road.Road_Control>();
            road.AddComponent<road.Road_Sub>();
            // Three flags at x = -8, 0 and 8, four units above the run road.
            for (int x = -8; x <= 8; x += 8) Obj("flag", road).transform.position = new Vector3(x, 4);
            // Activated only after its road parts are on it, so they wake together.
            road.SetActive(true);

            CallFirstWave();
            // Waits up to 3 s for the kind-0 enemy, then one more second in which a kind-15 enemy
            // could still appear.
            Assert.True(RunUntil(() => OfKind(0).Length == 1, 3));
            Run(1);
            Assert.Empty(OfKind(15));
            // The kind-0 group must still have the run road and not the fly road that was planned
            // for the skipped group.
            Assert.Equal(TypeCharacterMove.run, Assert.Single(OfKind(0)).roadEnemy.typeRoad);
        }

        // Every 10 s the Clakals releases followers ahead of it on its road, one per lane in turn.
        [Fact]
        public void ClakalsFollowersTakeTheThreeLanesInTurn()
        {
            EnemyData follower = EnemyKind(0, speed: 0.5f);
            // Kind 1 is a copy of the follower's data with its index changed, registered under
            // EnemyData/Enemy1.
            EnemyData data = Object.Instantiate(follower);
            data.index = 1;
            Resources.Register("EnemyData/Enemy1", data);
            // The Clakals: a walker whose spawn animation's event releases 3 followers.
            GameObject go = Character("Clakals", EnemyLayer, Skeleton("spawn", 0.5f, ("spawnChild", 0.25f)));
            go.AddComponent<Character_Receive>();
            go.AddComponent<Character_Die>();
            Set(go.AddComponent<Enemy_Data>(), "data", data);
            Set(Set(go.AddComponent<Enemy_Init>(), "stateInit", "init"), "stateIdle", "idle");
            Enemy_Movement movement = go.AddComponent<Enemy_Movement>();
            Set(movement, "stateMove", "run");
            Set(movement, "speedMove", 0.5f);
            Set(go.AddComponent<Enemy_WaitAttack>(), "stateIdle", "idle");
            // An empty attack list, so the Clakals attacks nothing and keeps walking.
            Set(go.AddComponent<Enemy_Attack>(), "listCanAttack", new List<TypeCharacterMove>());
            Clakals_SpawnChild spawner = go.AddComponent<Clakals_SpawnChild>();
            Set(spawner, "stateSpawn", "spawn");
            Set(spawner, "stateIdle", "idle");
            Set(spawner, "eventSpawn", "spawnChild");
            Set(spawner, "countSpawn", 3);
            Set(spawner, "enemyDataSpawn", follower);
            go.AddComponent<EnemySpawnChild_Control>();
            go.AddComponent<Enemy_Sub>();
            Resources.Register("Enemies/Enemy1", go);
            Waves(1, new[] { (1, 1) });
            StartLevel(map: 1, waves: true);

            CallFirstWave();
            Assert.True(RunUntil(() => OfKind(1).Length == 1, 3));
            // 15 s is enough for one 10 s release cycle to produce all three followers.
            Assert.True(RunUntil(() => OfKind(0).Length == 3, 15));
            // Lanes are handed out in turn, so the three followers hold lanes 0, 1 and 2.
            Assert.Equal(new[] { 0, 1, 2 }, System.Array.ConvertAll(OfKind(0), e => e.GetComponent<Enemy_Movement>().IndexLand));
        }

        // Every 10 s the lock-tower enemy looks for a land with towers on the "TowerLand" layer
        // within 2 units and locks its towers on its animation's event.
        [Fact]
        public void LockTowerEnemyLocksTheTowersOfANearbyLand()
        {
            // At 0.05 units/s the enemy moves about 0.55 units in 11 s, so it stays within 2 units
            // of the land at (0, 1).
            EnemyKind(0, speed: 0.05f, skeleton: Skeleton("lock", 0.5f, ("lockTower", 0.25f)));
            GameObject go = Resources.Load<GameObject>("Enemies/Enemy0");
            // The loaded prefab's Enemy_Control and Enemy_Sub are replaced by the lock-tower
            // parts, and Enemy_Sub is added again after the new control.
            Object.DestroyImmediate(go.GetComponent<Enemy_Control>());
            Object.DestroyImmediate(go.GetComponent<Enemy_Sub>());
            Set(Set(go.AddComponent<Enemy_LockTower>(), "stateLockTower", "lock"), "eventLockTower", "lockTower");
            go.AddComponent<EnemyLockTower_Control>();
            go.AddComponent<Enemy_Sub>();
            TowerKind(tower.TypeTower.towerArcher, new[] { TowerLevel(100) }, new[] { TowerLevel(300) }, new[] { TowerLevel(400) });
            Waves(1, new[] { (0, 1) });
            StartLevel(map: 1, waves: true);
            towerLand.TowerLand land = Land(new Vector3(0, 1));
            // The land is put on the TowerLand layer so that the enemy's search can find it.
            land.gameObject.layer = LayerMask.NameToLayer("TowerLand");
            getTower.AdditionTowerManager tray = TowerTray(tower.TypeTower.towerArcher, 0, new Vector3(6, -4));
            // The first tick runs Start on the scene before the drag.
            Engine.Tick();
            Drag(UiCamera, tray.transform.position, MainCamera, land.position);
            Assert.True(RunUntil(() => land.listTower.Count == 1, 3));

            EnemyAt(Vector3.zero);
            // Shortly before the 10 s period ends, the tower is still active.
            Run(9.5f);
            Assert.True(land.listTower[0].active);
            // It goes inactive once the period ends and the event fires 0.25 s into the lock
            // animation.
            Assert.True(RunUntil(() => !land.listTower[0].active, 1.5f));
        }
    }
}
