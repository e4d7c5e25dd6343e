/*
 * Implements IHero by forwarding the hero's data, skills, voice and type to the Hero_Control found
 * in Awake. Range display requests are passed on to it as well.
 */
using UnityEngine;

namespace hero {
    public class Hero_Sub : Army_Sub, IHero
    {
        private Hero_Control hero_Control = null;

        protected override void Awake() {
            base.Awake();
            hero_Control = this.GetComponent<Hero_Control>();
        }

        public void ShowRanger(bool show) {
            hero_Control.ShowRanger(show);
        }

        public HeroData heroData => hero_Control.heroData;

        public SkillHero SkillHero => hero_Control.SkillHero;

        public string soundVoice => hero_Control.soundVoice;

        public TypeHero typeHero => hero_Control.typeHero;
    }
}
