/*
 * Gives each incoming hit a chance, set by the rune's prevent ratio, to be reduced to zero loss.
 * The hit still passes through the base Hit with that zero loss.
 */
using UnityEngine;

namespace hero {
    public class Hero_Receive : Character_Receive
    {
        protected Hero_Control hero_Control = null;

        protected override void Awake() {
            base.Awake();
            hero_Control = GetComponent<Hero_Control>();
        }

        /// <summary>
        /// The chance is rolled again each time this is read, which is once per Hit.
        /// </summary>
        bool hasPrevent => StaticFunc.RandomProbability(hero_Control.RuneData.RatioPreventDamage);

        public override void Hit(float loss, GameObject attacker, float timeAttack) {
            if (hasPrevent) {
                loss = 0;
            }
            base.Hit(loss, attacker, timeAttack);
        }
    }
}
