/*
 * Adds hero rules on top of Army_Attack: attacks are blocked while either hero skill is in use,
 * and crits are rolled against the rune data's crit ratio.
 */
using UnityEngine;

namespace hero
{
    public class Hero_Attack : Army_Attack
    {
        protected Hero_Control hero_Control;
        protected override void Awake()
        {
            base.Awake();
            hero_Control = GetComponent<Hero_Control>();
        }
        protected override bool canAttack
        {
            get
            {
                return base.canAttack && !hero_Control.IsUseSkill;
            }
        }
        protected virtual float ratioCrit => hero_Control.RuneData.RatioCrit;
        /// <summary>
        /// Rolls a new random result on every read, so read it once per hit.
        /// </summary>
        protected bool hasCrit => StaticFunc.RandomProbability(ratioCrit);

    }
}
