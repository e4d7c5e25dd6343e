/*
 * Melee attack for an army unit on the map. When the base Army_Attack hands it an opponent, it
 * walks to a point beside that opponent. If the opponent is still close when the walk ends, it
 * plays a random attack animation. Damage is dealt only when the Spine attack event fires, using
 * the opponent, canAttack, moveToAttack, ranger and timeAttack state kept by the base class.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

namespace soldier
{
    public class ArmyInMap_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation] private string[] stateAttacks;
        [SerializeField, SpineAnimation] private string stateIdle;
        [SerializeField, SpineEvent] private string eventAttack;
        private float damage { get { return army_Control.armyData.damage; } }

        protected override void Start()
        {
            base.Start();
            // Subscribes to Spine animation events, so the hit lands on the frame marked by
            // eventAttack rather than when the swing starts.
            army_Control.AddEvent(OnEvent);
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body character_Body = opponent.GetComponent<ICharacter_Body>();
            Vector3 destination = opponent.transform.position;
            // The unit stands off along x only. For example, with the opponent at x=5, this unit
            // at x=2, ranger 1 and sizeBody 2, the destination is x=5-1-1=3; from the right-hand
            // side it mirrors to x=7.
            destination.x = destination.x > transform.position.x ? destination.x - ranger - character_Body.sizeBody / 2 : destination.x + ranger + character_Body.sizeBody / 2;
            // This planned gap is measured once here and reused in the callback as the reference
            // for the closeness check.
            float distance = Vector3.Distance(destination, opponent.transform.position);

            // Stays false while walking and goes back to true in the move callback, which runs
            // whatever isSuccess reports.
            moveToAttack = false;
            army_Control.MoveTo(destination, (isSuccess) =>
            {
                moveToAttack = true;
                if (canAttack)
                {
                    // If the opponent has drifted to more than twice the planned gap, the unit
                    // skips the swing and idles instead.
                    if (Vector3.Distance(opponent.transform.position, transform.position) < 2 * distance)
                    {
                        army_Control.RotateFollow(opponent.transform.position);
                        // Plays one attack animation picked at random, without looping, and then
                        // queues a looping idle after it.
                        army_Control.CallAnimation(stateAttacks[UnityEngine.Random.Range(0, stateAttacks.Length)], false, 1f, true);
                        army_Control.AddAnimation(stateIdle, true, 1f, true);
                    }
                    else
                        army_Control.CallAnimation(stateIdle, true, 1f, true);
                }
            });
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack && opponent != null)
            {
                opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
            }
        }
    }
}
