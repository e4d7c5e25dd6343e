/*
 * Checks hero skill rules on the level scene: the devil's counter-blow, the archer's heal effects
 * and the wizard's skill move. HeroKind builds a hero prefab whose receiver, control and first
 * skill are chosen by the test. It registers the prefab, a HeroDatabase named after the type and
 * the level-1 data. SpawnHero then builds the hero panel, whose load step reads those
 * registrations, and waits for the hero. Fields of the spawned hero must be read from the
 * instance, not from the prefab that HeroKind returns.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests.Level
{
    public class HeroRuleTests : LevelScene
    {
        /// <summary>The player's hero built as Knight builds the knight: receiver R, control C, first skill S (returned).</summary>
        static S HeroKind<R, C, S>(hero.TypeHero type, HeroData data, Spine.Unity.SkeletonDataAsset skeleton = null)
            where R : hero.Hero_Receive where C : hero.Hero_Control where S : hero.Hero_Skill
        {
            // Marks this type as the player's hero, so the hero panel loads it.
            StaticData.heroUsed = type;
            GameObject go = ArmyUnit<R>(type.ToString(), skeleton);
            go.AddComponent<hero.Hero_Attack>();
            go.AddComponent<hero.Hero_AutoHeal>();
            IdleAction<hero.Hero_IdleAction>(go);
            ShowRanger(go);
            SkillHero skills = new SkillHero { hero_Skill1 = go.AddComponent<S>(), hero_Skill2 = go.AddComponent<hero.Hero_Skill>() };
            // Each skill gets its own inactive effect child, both named effSkill; skill 1's is
            // added first.
            foreach (hero.Hero_Skill skill in new[] { skills.hero_Skill1, skills.hero_Skill2 })
                Set(skill, "effSkill", Obj("effSkill", go, false).AddComponent<Effect>().gameObject);
            hero.Hero_Data heroData = go.AddComponent<hero.Hero_Data>();
            // A single level of data, so the hero can only use level 1.
            Set(heroData, "data", new ArmyData[] { data });
            Set(heroData, "stateIdle", "idle");
            Set(heroData, "skillHero", skills);
            Set(heroData, "typeHero", type);
            go.AddComponent<C>();
            go.AddComponent<hero.Hero_Sub>();
            go.AddComponent<AdditionMoveHero>();
            Resources.Register("Heroes/" + type, go);
            HeroDatabase database = ScriptableObject.CreateInstance<HeroDatabase>();
            database.heroSource = go;
            Resources.Register(type.ToString(), database);
            Resources.Register(type + "/Level1", data);
            // Returns the prefab's skill, not the skill of the hero that spawns later.
            return (S)skills.hero_Skill1;
        }

        // The devil's counter (a tenth of a blow back to the attacker) comes with skill 2 past level 13.
        [Theory]
        [InlineData(13, 0)]
        [InlineData(14, 10)]
        public void DevilHitsBackATenthOfABlowOnlyWithSkillTwoPastThirteen(int levelSkill2, float counter)
        {
            // Set before the hero exists; at level 13 no counter-blow is expected, at level 14 a
            // counter of 10 is.
            StaticData.SetLevelSkillHero(hero.TypeHero.heroDevil, 2, levelSkill2);
            HeroKind<hero.HeroDevil_Receive, hero.HeroDevil_Control, hero.Hero_Skill>(hero.TypeHero.heroDevil, HeroStats());
            // Each enemy blow does 100 damage and lands at 0.4 s into the 0.6 s attack animation.
            EnemyKind(0, maxHp: 500, melee: true, damage: 100, skeleton: Skeleton("attack", 0.6f, ("hit", 0.4f)));
            Waves(5, new[] { (0, 1) });
            StartLevel(map: 5, waves: true);
            Character_Control devil = SpawnHero().GetComponent<Character_Control>();

            GameObject enemy = EnemyAt(HeroPoint + new Vector3(0.6f, 0));
            // Waits for the first blow, which takes the devil from 1000 hp to 900.
            Assert.True(RunUntil(() => devil.Hp < 1000, 3));
            Assert.Equal(900f, devil.Hp);
            // A tenth of 100 is 10, so the enemy has 490 hp at level 14 and 500 at level 13.
            Assert.Equal(500 - counter, enemy.GetComponent<Character_Control>().Hp);
        }

        // Each unit a heal tick reaches gets its own effect, hidden when that unit dies; the hero's stays.
        [Fact]
        public void ArcherHealEffectOfAnAllyHidesWithThatAllyAlone()
        {
            HeroData data = HeroStats();
            data.timeSkill1 = 0.5f; // one heal tick
            hero.HeroArcher_SkillHeal heal = HeroKind<hero.Hero_Receive, hero.HeroArcher_Control, hero.HeroArcher_SkillHeal>(
                hero.TypeHero.heroArcher, data, Skeleton("heal", 1, ("healHit", 0.3f)));
            // The heal only reaches units on the Army layer: the hero and the soldiers.
            Set(heal, "layerHeal", (LayerMask)(1 << ArmyLayer));
            Set(heal, "stateHeal", "heal");
            Set(heal, "eventHeal", "healHit");
            SoldierTowerKind();
            StartLevel(map: 5);
            towerLand.TowerLand land = Land(new Vector3(0, 2));
            getTower.AdditionTowerManager tray = TowerTray(tower.TypeTower.towerSoldier, 0, new Vector3(6, -4));
            GameObject archer = SpawnHero();
            Drag(UiCamera, tray.transform.position, MainCamera, land.position);
            // Three seconds for the soldier tower to build and send out its soldiers.
            Run(3);
            soldier.Soldier_Sub[] soldiers = Object.FindObjectsOfType<soldier.Soldier_Sub>();

            Tap(UiCamera, HeroSkillTrays[0].transform.position);
            // Tap selects the skill tray, then UseSkill fires skill 1.
            HeroSkillTrays[0].UseSkill();
            // Long enough for the healHit event at 0.3 s to happen.
            Run(0.5f);
            // The effect pool's list at index 9; the test tells effects apart by their position.
            List<GameObject> effects = Get<List<GameObject>[]>(Object.FindObjectOfType<CallEffect>(), "allListEffect")[9];
            // Finds the effects standing within 0.01 units of the unit.
            List<GameObject> On(Component unit) => effects.FindAll(e => Vector2.Distance(e.transform.position, unit.transform.position) < 0.01f);
            // The hero's own effect and the one it gets as a unit in range.
            Assert.Equal(2, On(archer.transform).FindAll(e => e.activeSelf).Count);
            Assert.True(Assert.Single(On(soldiers[1])).activeSelf);

            // 5000 damage kills soldier 0; only that soldier's effect goes hidden.
            soldiers[0].GetComponent<ICharacter_Receive>().Hit(5000, null, 0);
            Assert.False(Assert.Single(On(soldiers[0])).activeSelf);
            Assert.True(Assert.Single(On(soldiers[1])).activeSelf);
            soldiers[1].GetComponent<ICharacter_Receive>().Hit(5000, null, 0);
            Assert.False(On(soldiers[1])[0].activeSelf);
            // Once both soldiers are dead, both of the hero's own effects are still shown.
            Assert.True(On(archer.transform).TrueForAll(e => e.activeSelf));
        }

        // A skill-1 move the pathfinder reports failed must not leave the wizard locked in the skill.
        [Fact]
        public void WizardWhoseSkillMoveFailsCanUseTheSkillAgain()
        {
            // The skill animation lasts 0.5 s and has no events.
            hero.HeroWizart_Skill1 skill = HeroKind<hero.HeroWizart_Receive, hero.HeroWizart_Control, hero.HeroWizart_Skill1>(
                hero.TypeHero.heroWizart, HeroStats(), Skeleton("skill", 0.5f));
            Set(skill, "stateSkill", "skill");
            // The prefab's Army_Movement is replaced by the wizard's own movement before the hero
            // spawns.
            Object.DestroyImmediate(skill.GetComponent<Army_Movement>());
            hero.HeroWizart_Movement movement = skill.gameObject.AddComponent<hero.HeroWizart_Movement>();
            Set(movement, "stateIdle", "idle");
            Set(movement, "stateRun", "run");
            StartLevel(map: 5);
            GameObject wizard = SpawnHero();
            // The prefab's skill is swapped for the spawned wizard's.
            skill = wizard.GetComponent<hero.HeroWizart_Skill1>();

            // A hop within distanceCheckAttack is walked; PolyNav answers a goal off its map by
            // stopping and calling back false (the stand-in finds every goal, so the test does that).
            skill.Action(HeroPoint + new Vector3(0.8f, 0), 5);
            PolyNavAgent nav = wizard.GetComponent<PolyNavAgent>();
            // The callback PolyNavAgent holds for the current move; it is called with false after
            // stopping, as for a failed move.
            System.Action<bool> reached = Get<System.Action<bool>>(nav, "reachedCallback");
            nav.Stop();
            reached(false);

            // A second skill target 0.8 units above the hero.
            Vector3 target = HeroPoint + new Vector3(0, 0.8f);
            skill.Action(target, 5);
            // Finds the first child named effSkill, which belongs to skill 1; it is shown once the
            // skill runs again.
            Assert.True(RunUntil(() => wizard.transform.Find("effSkill").gameObject.activeSelf, 2));
            // The wizard must have reached the new target, within 0.15 units.
            Assert.True(Vector2.Distance(wizard.transform.position, target) < 0.15f);
        }
    }
}
