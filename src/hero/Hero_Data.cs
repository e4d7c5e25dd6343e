/*
 * Holds hero data on top of Army_Data. Awake totals the rune bonuses into one RuneData and loads
 * the three skill levels; Init sets the hero level. SetDataWithLevel then rebuilds the stats from
 * the first data entry, adding level, skill-0 and rune bonuses.
 */
using UnityEngine;
using Spine.Unity;

namespace hero {
    public class Hero_Data : Army_Data
    {
        [SerializeField, SpineAnimation] private string stateIdle = null;
        [SerializeField] SkillHero skillHero = null;
        [SerializeField] TypeHero typeHero;
        [SerializeField] string[] voice = null;

        public rune.RuneData RuneData { get; private set; }
        private int[] levelSkill = null;

        protected override void Awake() {
            base.Awake();
            LoadRune();
            levelSkill = new int[3];
            for (int i = 0; i < 3; i++) {
                levelSkill[i] = StaticData.GetLevelSkillHero(typeHero, i);
            }
        }

        void LoadRune() {
            // Every RuneData asset under Resources is added into one new instance, once for each
            // count GetUsedRune returns, so a rune counted twice adds its bonus twice.
            rune.RuneData[] listRuneData = Resources.LoadAll<rune.RuneData>("");
            RuneData = ScriptableObject.CreateInstance<rune.RuneData>();
            for (int i = 0; i < listRuneData.Length; i++) {
                for (int levelUnlock = listRuneData[i].GetUsedRune(), j=0; j < levelUnlock; j++) {
                    RuneData.Add(listRuneData[i]);
                }
            }
        }

        public override void Init() {
            base.Init();
            Level = StaticData.GetLevelHero(this.TypeHero);
        }


        public static HeroData ForceDataWithLevel(HeroData armyData, int level, TypeHero typeHero, int levelSkill0) {
            HeroData foo = (HeroData)armyData.Clone();
            // Max Hp gains 1000 for each level past the first; level 5 adds 4000. Damage also
            // gains the skill-0 property for the given skill level.
            foo.maxHp += 1000 * (level - 1);
            float bonusDamageSkill = PropertySkillHero.GetPropertySkill(typeHero, 0, levelSkill0);
            foo.damage += bonusDamageSkill;
            return foo;
        }

        public override void SetDataWithLevel(int level) {
            // Stats are rebuilt from data[0] on each call, with level and rune bonuses applied
            // afterwards.
            armyData = (ArmyData)data[0].Clone();
            armyData = ForceDataWithLevel((HeroData)armyData, level, typeHero, GetLevelSkill(0));
            // speedMoveMaster keeps the move speed from before the rune bonus.
            speedMoveMaster = armyData.speedMove;
            armyData.damage += RuneData.Damage;
            // The attack-speed rune shortens the interval; 1.2 s with a 20 percent rune becomes
            // 1.0 s. The cooldown rune scales both skill reloads down by its percent.
            armyData.timeAttack = armyData.timeAttack / (1 + RuneData.RatioSpeedAttack / 100f);
            (armyData as HeroData).timeReloadSkill1 *= 1 - (RuneData.RatioCoolDown / 100f);
            (armyData as HeroData).timeReloadSkill2 *= 1 - (RuneData.RatioCoolDown / 100f);
            armyData.speedMove *= (1 + RuneData.RatioSpeedMove / 100f);
            // Rune time is taken off the rebirth time, which is floored at 0.
            float timeReborn = (armyData as HeroData).timeReborn - RuneData.TimeReborn;
            (armyData as HeroData).timeReborn = Mathf.Max(timeReborn, 0);
            armyData.maxHp += RuneData.Hp;
        }


        public string stateInit => stateIdle;
        public SkillHero SkillHero => skillHero;
        public TypeHero TypeHero => typeHero;

        /// <summary>
        /// A random voice is chosen on each read, so voice needs at least one entry.
        /// </summary>
        public string soundVoice { get { return voice[Random.Range(0, voice.Length)]; } }

        public void ResetParam() {
            skillHero.hero_Skill1.ResetParam();
            skillHero.hero_Skill2.ResetParam();
        }


        /// <summary>
        /// Valid indices are 0 to 2, and the values are those read once in Awake.
        /// </summary>
        public int GetLevelSkill(int skillIndex) {
            return levelSkill[skillIndex];
        }
    }
}
