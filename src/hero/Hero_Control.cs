/*
 * Hero layer over Army_Control that fetches its display and data components from the same object
 * and forwards skill, rune, voice and level queries to Hero_Data. Init sets the range display from
 * armyData and starts the initial animation. Die also resets the hero data. Both movement and
 * attacking are suppressed while either of the two skills is running.
 */
using UnityEngine;

namespace hero 
{
    public class Hero_Control : Army_Control
    {
        Character_ShowRanger hero_Display;
        Hero_Data hero_Data;

        protected override void Awake()
        {
            base.Awake();
            hero_Display = GetComponent<Character_ShowRanger>();
            hero_Data = GetComponent<Hero_Data>();
        }

        public override void Init()
        {
            base.Init();
            hero_Display.SetRanger(armyData.ranger);
            CallAnimation(hero_Data.stateInit, true, 1f, false);
        }
        public override void Die()
        {
            base.Die();
            hero_Data.ResetParam();
        }
        public override bool canMove => base.canMove && !IsUseSkill;
        public void ShowRanger(bool show)
        {
            hero_Display.ShowRanger(show);
        }
        public bool IsUseSkill => hero_Data.SkillHero.hero_Skill1.IsUseSkill || hero_Data.SkillHero.hero_Skill2.IsUseSkill;
        /// <summary>
        /// The cast assumes armyData holds a HeroData. Any other ArmyData throws
        /// InvalidCastException.
        /// </summary>
        public HeroData heroData => (HeroData)armyData;
        public SkillHero SkillHero => hero_Data.SkillHero;
        public string soundVoice => hero_Data.soundVoice;
        public int GetLevelSkill(int skillIndex)
        {
            return hero_Data.GetLevelSkill(skillIndex);
        }
        internal TypeHero typeHero => hero_Data.TypeHero;
        public rune.RuneData RuneData => hero_Data.RuneData;
    }
}
