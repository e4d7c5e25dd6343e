/*
 * Damage intake for melee soldiers. While the tower land is in hell fire, a living soldier's hit
 * amount is set to zero. While the soldier is strong, the hit is cut by 80 percent. Hits from
 * flying attackers also activate the oppFly object and call Life(3) on its Effect.
 */
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Receive : Character_Receive
    {
        [SerializeField] private GameObject oppFly;
        private SoldierMelee_Control soldierMelee_Control;

        protected override void Awake()
        {
            base.Awake();
            soldierMelee_Control = GetComponent<SoldierMelee_Control>();
        }

        public override void Hit(float loss, GameObject attacker, float timeAttack)
        {
            base.Hit(loss, attacker, timeAttack);
            if (attacker)
            {
                ICharacter_Data iCharacter_Data = attacker.GetComponent<ICharacter_Data>();
                if (iCharacter_Data != null && iCharacter_Data.characterData.typeMove == TypeCharacterMove.fly)
                {
                    oppFly.SetActive(true);
                    oppFly.GetComponent<Effect>().Life(3);
                }
            }
        }

        protected override void Hit(float loss)
        {
            if (soldierMelee_Control.isLife()
                && soldierMelee_Control.iTowerSoldier.iTowerLand.isHellFire)
            {
                // Under hell fire a living soldier takes no damage, which leaves the strong-state
                // cut below nothing to reduce.
                loss = 0;
            }

            if (soldierMelee_Control.isStrong)
            {
                // Keeps 20 percent of the hit: a hit of 50 becomes 10.
                loss -= (loss * 0.8f);
            }

            base.Hit(loss);
        }

        public override void ResetParam()
        {
            base.ResetParam();
            // Hides the fly indicator so a reset soldier does not keep showing it.
            oppFly.SetActive(false);
        }
    }
}
