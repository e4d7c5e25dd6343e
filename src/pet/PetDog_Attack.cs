/*
 * Melee pet whose three attack animations each deal damage from the skill with the same index when
 * the attack event fires, and each play their own sound when the animation starts. Damage is read
 * again from the pet's current skill level on every hit.
 */
using UnityEngine;

namespace pet
{
    public class PetDog_Attack : PetMelee_Attack
    {
        
        /// <summary>
        /// Skill 1's property at the pet's current skill level, used as damage. Attacks 2 and 3
        /// read skills 2 and 3 in the same way.
        /// </summary>
        public float damageAttack1 => GetProperty(1);
        public float damageAttack2 => GetProperty(2);
        public float damageAttack3 => GetProperty(3);

        protected override void OnEventAttack1()
        {
            base.OnEventAttack1();
            // An opponent without ICharacter_Receive is skipped silently and takes no damage.
            ICharacter_Receive combatBody = this.opponent.GetComponent<ICharacter_Receive>();
            if (combatBody != null)
            {
                combatBody.Hit(damageAttack1, this.gameObject, timeAttack);
            }
        }
        protected override void OnEventAttack2()
        {
            base.OnEventAttack2();
            ICharacter_Receive combatBody = this.opponent.GetComponent<ICharacter_Receive>();
            if (combatBody != null)
            {
                combatBody.Hit(damageAttack2, this.gameObject, timeAttack);
            }
        }
        protected override void OnEventAttack3()
        {
            base.OnEventAttack3();
            ICharacter_Receive combatBody = this.opponent.GetComponent<ICharacter_Receive>();
            if (combatBody != null)
            {
                combatBody.Hit(damageAttack3, this.gameObject, timeAttack);
            }
        }
        protected override void OnStartAttack1()
        {
            base.OnStartAttack1();
            AudioManager.PlaySoundStatic("PetDog_Attack1");
        }
        protected override void OnStartAttack2()
        {
            base.OnStartAttack2();
            AudioManager.PlaySoundStatic("PetDog_Attack2");
        }
        protected override void OnStartAttack3()
        {
            base.OnStartAttack3();
            AudioManager.PlaySoundStatic("PetDog_Attack3");
        }
    }
}
