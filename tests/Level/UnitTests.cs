/*
 * Drives a running level through what the player sees and checks the results: a hero that walks
 * where it is dragged and comes back where it fell, a skill that fires on its animation event and
 * then reloads, map 2's tutorial handing the hero over when skipped, a pet, moving a soldier
 * tower's soldiers, an enemy blow timed by Spine, and hero experience turning into levels. Each
 * test first registers the units and data it needs, then starts the level, then moves time on with
 * Run, RunUntil or a single Tick, so every assertion reads the state after those frames. Positions
 * are compared with Near, which looks only at x and y.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests.Level
{
    public class UnitTests : LevelScene
    {
        /// <summary>
        /// Registers the knight's data before map 5 starts, so the level has a hero to build, then
        /// spawns it and returns its object. Tests that also need the hero UI, a pet or enemies set
        /// those up themselves instead.
        /// </summary>
        GameObject SpawnKnight()
        {
            Knight(HeroStats());
            StartLevel(map: 5);
            return SpawnHero();
        }

        /// <summary>
        /// Name of the animation playing on Spine track 0 of the first SkeletonAnimation under the
        /// unit. If nothing plays on that track, GetCurrent returns null and this throws, so it is
        /// only called while an animation is expected.
        /// </summary>
        static string Playing(GameObject unit)
        {
            return unit.GetComponentInChildren<Spine.Unity.SkeletonAnimation>().AnimationState.GetCurrent(0).Animation.Name;
        }

        /// <summary>
        /// Converting to Vector2 drops z, so only x and y count: a unit within 0.15 units of the
        /// point in the plane is near it whatever its depth.
        /// </summary>
        static bool Near(GameObject unit, Vector3 point)
        {
            return Vector2.Distance(unit.transform.position, point) < 0.15f;
        }

        [Fact]
        public void HeroSpawnsMovesWhereDroppedAndRespawnsWhereItFell()
        {
            GameObject hero = SpawnKnight();
            IHero iHero = hero.GetComponent<IHero>();
            Assert.True(Near(hero, HeroPoint));
            Assert.Equal(1000f, hero.GetComponent<Character_Control>().Hp);

            Vector3 target = new Vector3(3, -2);
            // The player orders the hero by dragging from the move button, seen by the UI camera,
            // to a world point seen by the main camera; the hero must arrive within 5 s.
            Drag(UiCamera, HeroMoveTray.transform.position, MainCamera, target);
            Assert.True(RunUntil(() => Near(hero, target), 5));

            // A 2000 blow is twice the hero's 1000 hp, so it dies at once.
            hero.GetComponent<ICharacter_Receive>().Hit(2000, null, 0);
            Assert.False(iHero.isLife());
            // Still dead after 10.5 s and alive again within the next second bounds the respawn to
            // between 10.5 and 11.5 s after death.
            Run(10.5f);
            Assert.False(iHero.isLife());
            Assert.True(RunUntil(() => iHero.isLife(), 1));
            // It comes back at the point it was sent to, not at the hero point, and with full hp.
            Assert.True(Near(hero, target));
            Assert.Equal(1000f, hero.GetComponent<Character_Control>().Hp);
        }

        [Fact]
        public void SkillButtonFiresTheSkillOnItsAnimationEventThenReloads()
        {
            GameObject hero = SpawnKnight();
            Character_Control control = hero.GetComponent<Character_Control>();
            hero.HeroKnight_Skill1 shield = hero.GetComponent<hero.HeroKnight_Skill1>();
            AdditionSkillHero button = HeroSkillTrays[0];
            HeroUI_ReloadSkill reload = button.GetComponent<HeroUI_ReloadSkill>();
            // One charge is ready at the start, and UseSkill spends it.
            Assert.Equal(1, reload.CountSkill);

            // The first tap only selects the button, lighting its "selected" child; UseSkill then
            // fires the skill directly.
            Tap(UiCamera, button.transform.position);
            Assert.True(Get<GameObject>(button, "selected").activeSelf);
            button.UseSkill();
            float used = Time.time;
            Assert.Equal(0, reload.CountSkill);
            // After use the picker has no current item, and the hero plays "skill" with the skill
            // flagged in use while the shield is still down.
            Assert.Null(Picker.iAdditionManager);
            Assert.Equal("skill", Playing(hero));
            Assert.True(shield.IsUseSkill);
            Assert.False(shield.IsShield);
            Run(0.6f);
            // The shield goes up on the animation's "skillHit" event: hits do nothing.
            Assert.True(shield.IsShield);
            hero.GetComponent<ICharacter_Receive>().Hit(500, null, 0);
            Assert.Equal(1000f, control.Hp);
            // By 1.1 s after use the skill is over and the hero is back to idle.
            Run(0.5f);
            Assert.False(shield.IsUseSkill);
            Assert.Equal("idle", Playing(hero));

            // A tap while the button has no charge leaves it unselected.
            Tap(UiCamera, button.transform.position);
            Assert.False(Get<GameObject>(button, "selected").activeSelf);
            // The charge comes back after the skill's 5 s and the 8 s reload.
            Assert.True(RunUntil(() => reload.CountSkill == 1, 14));
            // Measured from the frame of use, the 12.9–13.2 s window allows for the frame steps
            // around 13 s.
            Assert.InRange(Time.time - used, 12.9f, 13.2f);

            // Skill 2 is an object dropped on the map; the skill acts where it lands.
            AdditionSkillHero button2 = HeroSkillTrays[1];
            // Skill 2 goes from its tray to (2, 1) on the map; at once the hero's effSkill2 child
            // is on and that button's charge is spent.
            Drag(UiCamera, button2.transform.position, MainCamera, new Vector3(2, 1));
            Assert.True(hero.transform.Find("effSkill2").gameObject.activeSelf);
            Assert.Equal(0, button2.GetComponent<HeroUI_ReloadSkill>().CountSkill);
        }

        // Skipped after its first wave, or while it points at the first wave's marker, map 2's
        // tutorial calls the hero in and leaves the waves free to come: the hero gets its data a
        // second after it is set, and the tutorial moves it a second after it sees it. Map 2 gives
        // the archer, whose parts the knight's stand in for.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MapTwoTutorialSkippedAroundItsFirstWaveCallsTheHeroIn(bool skipWhilePointing)
        {
            // Registered before the level starts, so the hero that the tutorial calls in can be
            // built.
            Resources.Register("heroArcher", Knight(HeroStats()));
            EnemyKind(0);
            // Two waves, each of one enemy of kind 0.
            Waves(2, new[] { (0, 1) }, new[] { (0, 1) });
            // Tower kinds the tutorial's trays build from; the soldier tower kind is added on the
            // next line.
            foreach (tower.TypeTower type in new[] { tower.TypeTower.towerArcher, tower.TypeTower.towerWizart })
                TowerKind(type, new[] { TowerLevel(100), TowerLevel(150), TowerLevel(200) }, new[] { TowerLevel(300) }, new[] { TowerLevel(400) });
            SoldierTowerKind();
            StaticData.mapCurrent = 3;
            StartLevel(map: 2, waves: true);
            Land(new Vector3(-3, 2)).name = "TowerLand1";
            Land(new Vector3(3, 2)).name = "TowerLand4";
            BuildHeroUi();
            HeroUI_Setup heroUiSetup = HeroUi.gameObject.AddComponent<HeroUI_Setup>();
            CharacterTalk girl = Talker(), boss = Talker();
            GameObject skip = Obj("skip", null, false);
            // The tutorial is added while its object is inactive, so all its fields below are
            // filled before activation on the last setup line starts it.
            Tutorial_Map2 tutorial = Inactive("tutorial").AddComponent<Tutorial_Map2>();
            Set(tutorial, "girlTalk", girl);
            Set(tutorial, "bossTalk", boss);
            Set(tutorial, "hand", MakeHand());
            Set(tutorial, "camera_ZoomStart", Inactive("zoomStart").AddComponent<mainCamera.Camera_ZoomStart>());
            Set(tutorial, "camera_Move", MainCamera.GetComponent<mainCamera.Camera_Move>());
            Set(tutorial, "gamePlay_SpawnEnemy", Spawn);
            Set(tutorial, "circleUpgradeTower_Setup", Circle.GetComponent<upgradeTowerInGame.CircleUpgradeTower_Setup>());
            Set(tutorial, "additionTowerManagerArcher", TowerTray(tower.TypeTower.towerArcher, 0, new Vector3(0, -4)));
            Set(tutorial, "additionTowerManagerWizart", TowerTray(tower.TypeTower.towerWizart, 1, new Vector3(2, -4)));
            Set(tutorial, "additionTowerManagerSoldier", TowerTray(tower.TypeTower.towerSoldier, 2, new Vector3(4, -4)));
            Set(tutorial, "heroUI_Setup", heroUiSetup);
            Set(tutorial, "heroUI_Instantiate", HeroUi);
            Set(tutorial, "skip", skip);
            tutorial.gameObject.SetActive(true);

            // Within 6 s the first talker speaks and the skip button is offered.
            Assert.True(RunUntil(() => girl.gameObject.activeSelf, 6));
            Assert.True(skip.activeSelf);
            // Continuing both talks moves the tutorial on to its wave steps.
            girl.OnContinue();
            boss.OnContinue();
            // Only the true case waits for the first wave's marker to show and skips before the
            // wave is called; the false case skips one second after calling it.
            if (skipWhilePointing)
            {
                Assert.True(RunUntil(() => Spawn.fistNextWave != null && Spawn.fistNextWave.activeSelf));
                tutorial.Skip();
            }
            CallFirstWave();
            Run(1);
            if (!skipWhilePointing)
                tutorial.Skip();
            // Both orders must reach one end state: the hero stands at (0, -1) within 5 s with the
            // picker active, full hp, and the spawner allowed to call enemies.
            Assert.True(RunUntil(() => HeroUi.hero != null && Near(HeroUi.hero, new Vector3(0, -1)) && Picker.Active, 5));
            Assert.Equal(1000f, HeroUi.hero.GetComponent<Character_Control>().Hp);
            Assert.True(Spawn.canCallEnemies);
        }

        [Fact]
        public void PetSpawnsBesideTheHeroMovesWhereDroppedAndRespawnsAfterTenSeconds()
        {
            // Hero and dog data are registered before the level starts, and both UIs are built
            // after it, as the pet appears beside the hero.
            Knight(HeroStats());
            Dog();
            StartLevel(map: 5);
            BuildHeroUi();
            BuildPetUi();
            // The pet shows up within 3 s, half a unit right of the hero point, with 1500 hp.
            Assert.True(RunUntil(() => Object.FindObjectOfType<pet.Pet_Sub>() != null, 3));
            GameObject pet = Object.FindObjectOfType<pet.Pet_Sub>().gameObject;
            IArmy iPet = pet.GetComponent<IArmy>();
            Assert.True(Near(pet, HeroPoint + new Vector3(0.5f, 0)));
            Assert.Equal(1500f, pet.GetComponent<Character_Control>().Hp);

            Engine.Tick(); // the pet's button takes the pet once the hero stands
            Vector3 target = new Vector3(-4, 1);
            // The same drag as for the hero, from the pet's move button instead.
            Drag(UiCamera, PetMoveTray.transform.position, MainCamera, target);
            Assert.True(RunUntil(() => Near(pet, target), 5));

            // A 5000 hit kills it; the 10.5 s and 1 s window bounds the respawn, which happens
            // where the pet was sent.
            pet.GetComponent<ICharacter_Receive>().Hit(5000, null, 0);
            Assert.False(iPet.isLife());
            Run(10.5f);
            Assert.False(iPet.isLife());
            Assert.True(RunUntil(() => iPet.isLife(), 1));
            Assert.True(Near(pet, target));
        }

        [Fact]
        public void MoveSoldiersFromTheRingSendsThemToTheNewFlag()
        {
            SoldierTowerKind();
            StartLevel(map: 5);
            towerLand.TowerLand land = Land(new Vector3(0, 2));
            getTower.AdditionTowerManager tray = TowerTray(tower.TypeTower.towerSoldier, 0, new Vector3(6, -4));
            Engine.Tick();
            // Dragging the soldier tray onto the land builds the tower; three seconds lets its two
            // soldiers appear.
            Drag(UiCamera, tray.transform.position, MainCamera, land.position);
            Run(3);
            soldier.Soldier_Sub[] soldiers = Object.FindObjectsOfType<soldier.Soldier_Sub>();
            Assert.Equal(2, soldiers.Length);

            // Tapping the tower's land opens the upgrade circle with its move-soldiers item on.
            Tap(MainCamera, land.position);
            Assert.True(Get<GameObject>(Circle.GetComponent<upgradeTowerInGame.CircleUpgradeTower_Setup>(), "itemMoveSoldier").activeSelf);
            // Choosing that item closes the circle and marks the soldiers as selected.
            CircleHandle.MoveSoldier();
            Assert.False(Circle.activeSelf);
            Assert.True(soldiers[0].transform.Find("selected").gameObject.activeSelf);

            Vector3 flag = new Vector3(1, 1.5f);
            // The next map tap sets the flag: the land stores it with z set to the flag's y, and
            // the selection mark goes off.
            Tap(MainCamera, flag);
            Assert.True(Vector3.Distance(flag + new Vector3(0, 0, flag.y), land.posFlagSoldier) < 0.001f);
            Assert.False(soldiers[0].transform.Find("selected").gameObject.activeSelf);
            foreach (soldier.Soldier_Sub unit in soldiers)
            {
                // Each soldier gets its own stand point within 0.5 of the flag and walks to it
                // within 3 s; foreach gives a fresh unit per pass, so each lambda checks its own
                // soldier.
                Vector3 stand = ((IArmy_Data)unit).posStand;
                Assert.True(Vector2.Distance(stand, flag) < 0.5f);
                Assert.True(RunUntil(() => Vector2.Distance(unit.transform.position, stand) < 0.15f, 3));
            }
        }

        // Spine times the blow: the hit lands on the attack animation's "hit" event (0.4 s into
        // 0.6 s), and when the animation completes the enemy is back to idle.
        [Fact]
        public void EnemyBlowLandsOnTheAttackEventThenItIdles()
        {
            Knight(HeroStats());
            // A melee enemy of kind 0 dealing 100, whose 0.6 s attack animation has its hit event
            // at 0.4 s.
            EnemyKind(0, melee: true, damage: 100, skeleton: Skeleton("attack", 0.6f, ("hit", 0.4f)));
            Waves(5, new[] { (0, 1) });
            StartLevel(map: 5, waves: true);
            Character_Control hero = SpawnHero().GetComponent<Character_Control>();

            // Placed 0.6 to the right of the hero, close enough that it starts attacking within 2
            // s.
            GameObject enemy = EnemyAt(HeroPoint + new Vector3(0.6f, 0));
            Assert.True(RunUntil(() => Playing(enemy) == "attack", 2));
            // Times count from the frame the attack was first seen: no damage at 0.3 s, one 100
            // blow by 0.5 s, and idle by 0.7 s with no second blow.
            Run(0.3f);
            Assert.Equal(1000f, hero.Hp);
            Run(0.2f);
            Assert.Equal(900f, hero.Hp);
            Assert.Equal("attack", Playing(enemy));
            Run(0.2f);
            Assert.Equal("idle", Playing(enemy));
            Assert.Equal(900f, hero.Hp);
        }

        // Hero experience as a won level adds it: each level takes its own amount from the hero's
        // table (knight: 1000, 5000, 15000, ...), the rest carries over; level 21 is the cap, where
        // the bar reads full; every level gained gives 2 skill points.
        [Theory]
        [InlineData(1, 900, 1, 900)]
        [InlineData(1, 1500, 2, 500)]
        [InlineData(1, 7000, 3, 1000)]
        [InlineData(20, 1000000, 21, 340000)]
        public void HeroExperienceCarriesIntoLevelsByTheTable(int level, int reward, int levelAfter, int expAfter)
        {
            hero.TypeHero knight = hero.TypeHero.heroKnight;
            StaticData.SetLevelHero(knight, level);
            // Points are read before the reward, so only their change is checked.
            int points = StaticData.GetPointUpgradeSkillHero(knight);

            // Writing the raised extra experience back is what levels the hero: 1500 at level 1
            // spends 1000 for level 2 and keeps 500; 7000 spends 1000, then 5000, and keeps 1000
            // at level 3.
            StaticData.SetExpExtra(knight, StaticData.GetExpExtra(knight) + reward);
            Assert.Equal(levelAfter, StaticData.GetLevelHero(knight));
            Assert.Equal(expAfter, StaticData.GetExpExtra(knight));
            // Two points per level gained, e.g. 4 more for going from 1 to 3.
            Assert.Equal(points + 2 * (levelAfter - level), StaticData.GetPointUpgradeSkillHero(knight));
        }
    }
}
