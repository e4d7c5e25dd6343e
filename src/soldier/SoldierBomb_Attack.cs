/*
 * Ranged attack for a bomb soldier. It moves along x only as far as it needs to get within reach
 * of the target, then plays the attack animation. When the Spine attack event fires, it deals
 * damage and plays a random gun sound. If the unit is already inside its reach, it keeps its x and
 * only takes the opponent's y and z.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

namespace soldier
{
    public class SoldierBomb_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation] private string stateAttack;
        [SerializeField, SpineAnimation] private string stateIdle;
        [SerializeField, SpineEvent] private string eventAttack;
        private float damage { get { return army_Control.armyData.damage; } }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body character_Body = opponent.GetComponent<ICharacter_Body>();
            Vector3 destination = opponent.transform.position;
            // Example: this unit at x=0, opponent at x=10, ranger 3, sizeBody 2 gives distance =
            // min(10, 4) = 4, so the destination is x=6. With the opponent at x=2, distance stays
            // 2 and the destination x stays 0.
            float distance = Mathf.Abs(transform.position.x - destination.x);
            distance = Mathf.Min(distance, ranger + character_Body.sizeBody / 2);
            destination.x = destination.x > transform.position.x ? destination.x - distance : destination.x + distance;

            moveToAttack = false;
            army_Control.MoveTo(destination, (isSuccess) =>
            {
                moveToAttack = true;
                // The swing starts as soon as the move ends if canAttack still holds, whatever
                // isSuccess reports; the gap is not checked again.
                if (canAttack)
                {
                    army_Control.RotateFollow(opponent.transform.position);
                    army_Control.CallAnimation(stateAttack, false, 1f, true);
                    army_Control.AddAnimation(stateIdle, true, 1f, true);
                }
            });
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack && opponent != null)
            {
                opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
                // Integer Random.Range excludes the upper bound, so this picks sound 1, 2 or 3.
                AudioManager.PlaySoundStatic("Soldier_Gun" + UnityEngine.Random.Range(1, 4));
            }
        }
    }
}
