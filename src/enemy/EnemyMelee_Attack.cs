/*
 * Melee attack for enemies. AttackOpponent turns toward the target, plays a random attack
 * animation and queues idle after it. The attack's Spine event, handled in OnEvent, then hits
 * whatever `opponent` holds at that moment. Damage always comes from enemyData. Subclasses
 * override OnEvent and AttackOpponent and reuse the serialized animation and event names.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

namespace enemy
{
    public class EnemyMelee_Attack : Enemy_Attack
    {
        [SerializeField]
        [SpineAnimation]
        private string[] stateAttacks;

        [SerializeField]
        [SpineAnimation]
        protected string stateIdle;

        [SerializeField]
        [SpineEvent]
        protected string eventAttack;

        float damage
        {
            get
            {
                return enemy_Control.enemyData.damage;
            }
        }

        protected override void Start()
        {
            base.Start();
            enemy_Control.AddEvent(OnEvent);
        }

        /// <summary>
        /// Also requires the target to be vertically close. With sizeBody 0.5, a target 0.3 above
        /// or below passes, but one 0.6 away is rejected.
        /// </summary>
        protected override bool AcceptMultiOpponent(GameObject opponent)
        {
            return base.AcceptMultiOpponent(opponent) && Mathf.Abs(opponent.transform.position.y - transform.position.y) < enemy_Control.sizeBody;
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);

            enemy_Control.RotateFollow(opponent.transform.position);
            // The int overload of Random.Range excludes its upper bound, so any index can be
            // picked. stateAttacks must be non-empty or the indexing throws.
            string stateAttack = stateAttacks[UnityEngine.Random.Range(0, stateAttacks.Length)];
            enemy_Control.CallAnimation(stateAttack, false, 1, true);
            enemy_Control.AddAnimation(stateIdle, true, 1, true);
            // The clip length of the chosen attack becomes timeAnimationAttack.
            timeAnimationAttack = enemy_Control.GetDuration(stateAttack);
        }

        int countSound = 0;

        /// <summary>
        /// Damage is dealt here, on the animation event, not when the attack starts. If the
        /// opponent has gone by then, Unity's null check on the object skips the hit.
        /// </summary>
        protected virtual void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack)
            {
                if (opponent)
                {
                    opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
                    // The sound plays only on every fourth landed hit. countSound climbs 0, 1, 2,
                    // 3, then the next hit plays a clip and resets it to 0. Random.Range(1, 4)
                    // picks clip 1, 2 or 3.
                    if (countSound < 3)
                    {
                        countSound++;
                    }
                    else
                    {
                        AudioManager.PlaySoundStatic("EnemyMelee_Attack" + UnityEngine.Random.Range(1, 4));
                        countSound = 0;
                    }
                }
            }
        }

    }
}
