/*
 * Makes a soldier attack in melee. For each opponent, it walks to a point that is `ranger` units
 * short of the target on the soldier's side, then faces the target, plays the attack animation
 * once and queues a looping idle. Damage is applied only when Spine fires the configured attack
 * event, so Start must register OnEvent.
 */
using enemy;
using Spine;
using Spine.Unity;
using UnityEngine;
namespace soldier
{
    public class SoldierInMap_Attack : Army_Attack
    {
        [SerializeField]
        [SpineAnimation]
        string stateAttack;
        [SerializeField]
        [SpineAnimation]
        string stateIdle;
        [SerializeField]
        [SpineEvent]
        string eventAttack;

        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            var posMoveAttack = opponent.transform.position;
            // If the opponent is at x 5, the soldier at x 2 and ranger is 1, the soldier stops at
            // x 4.
            posMoveAttack.x = posMoveAttack.x > transform.position.x ? posMoveAttack.x - ranger : posMoveAttack.x + ranger;
            // Stays false during the walk and is set true in the arrival callback.
            moveToAttack = false;
            army_Control.MoveTo(posMoveAttack, (check) =>
            {
                moveToAttack = true;
                army_Control.RotateFollow(opponent.transform.position);
                army_Control.CallAnimation(stateAttack, false);
                army_Control.AddAnimation(stateIdle, true);
            });
        }
        float damage => army_Control.armyData.damage;

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            // Checks the opponent for null because it may be gone by the time the event fires.
            if (e.Data.Name == eventAttack && this.opponent != null)
            {
                var opponent = this.opponent.GetComponent<ICharacter_Receive>();
                opponent.Hit(damage, gameObject, timeAttack);
                // Int Random.Range excludes its max, so clips 1 to 3.
                AudioManager.PlaySoundStatic("Soldier_Attack" + Random.Range(1, 4).ToString());
            }
        }
    }
}
