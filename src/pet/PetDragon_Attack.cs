/*
 * Pet using the straight-line approach whose attacks deal skill-indexed damage on their event
 * frames. Attack 1 also freezes the target, spawns an effect at its body centre and plays a sound.
 * The start-of-attack overrides only call the base and add nothing.
 */
using UnityEngine;

namespace pet
{
    public class PetDragon_Attack : PetCarry_Attack
    {
        public float damageAttack1 => GetProperty(1);
        public float damageAttack2 => GetProperty(2);
        public float damageAttack3 => GetProperty(3);
        /// <summary>
        /// Freeze length passed to Freeze. It is fixed, not taken from skill data.
        /// </summary>
        float timeFreeze => 4;
        protected override void OnEventAttack1()
        {
            base.OnEventAttack1();
            // Copied to a local so every step of this hit works on the same target.
            GameObject opponent = this.opponent;
            ICharacter_Receive combatBody = opponent.GetComponent<ICharacter_Receive>();
            if (combatBody != null)
            {
                combatBody.Hit(damageAttack1, this.gameObject, timeAttack);
                combatBody.Freeze(timeFreeze);
                ICharacter_Body characterBody = opponent.GetComponent<ICharacter_Body>();
                if (characterBody != null)
                {
                    GameObject effect = CallEffect.Call(46);
                    effect.SetActive(true);
                    // The -0.1 z offset places the effect slightly nearer the default 2D camera
                    // than the body centre.
                    effect.transform.position = characterBody.center.position + new Vector3(0, 0, -0.1f);
                }
            }
            // The sound plays even when the opponent has no ICharacter_Receive and no hit lands.
            AudioManager.PlaySoundStatic("PetDragon_Attack1");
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
        }
        protected override void OnStartAttack2()
        {
            base.OnStartAttack2();
        }
        protected override void OnStartAttack3()
        {
            base.OnStartAttack3();
        }
    }
}
