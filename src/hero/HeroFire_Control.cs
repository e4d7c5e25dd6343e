/*
 * Fire hero controller that caches its attack and Intrinsic3 components, clears the attack
 * counters when the character is destroyed, and relays the attack's fifth-hit trigger to the
 * Intrinsic3 skill.
 */
using Spine;
using UnityEngine;

namespace hero
{
    public class HeroFire_Control : Hero_Control
    {
        private HeroFire_Attack heroFire_Attack;
        private HeroFire_SkillIntrinsic3 heroFire_SkillIntrinsic3;
        protected override void Awake()
        {
            base.Awake();
            this.heroFire_Attack = GetComponent<HeroFire_Attack>();
            this.heroFire_SkillIntrinsic3 = GetComponent<HeroFire_SkillIntrinsic3>();
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            this.heroFire_Attack.ResetParam();
        }

        public void Intrinsic3Action()
        {
            this.heroFire_SkillIntrinsic3.SkillAction();
        }
    }
}
