/*
 * Attack for an enemy that has to surface before it strikes. When it is not idle, AttackOpponent
 * stores the target and plays stateUp. Once stateUp completes, OnStateComplete runs the melee
 * attack on the stored target. OnChangeAttack switches the move type between run and inLand as
 * attacking starts and stops.
 */
using UnityEngine;
using Spine;


namespace enemy
{
    public class EnemyWorm_Attack : EnemyMelee_Attack
    {
        [SerializeField]
        [Spine.Unity.SpineAnimation]
        private string stateUp;

        protected override void Start()
        {
            base.Start();
            enemy_Control.AddEventComplete(OnStateComplete);
        }

        void OnStateComplete(TrackEntry trackEntry)
        {
            if (trackEntry.Animation.Name == stateUp)
            {
                // Calls EnemyMelee_Attack's version directly, skipping this class's idle check, so
                // the surfacing step cannot repeat itself. `oppt` holds the target that was saved
                // when stateUp began.
                base.AttackOpponent(oppt);
            }
        }

        protected override void OnChangeAttack(bool isAttack)
        {
            base.OnChangeAttack(isAttack);
            // Surfaced, a ground target, while attacking; back under the ground otherwise.
            enemy_Control.enemyData.typeMove = isAttack ? TypeCharacterMove.run : TypeCharacterMove.inLand;

            if (!isAttack)
            {
                // Effects are cleared only when attacking stops.
                enemy_Control.CleanEffect();
            }
        }

        GameObject oppt;

        protected override void AttackOpponent(GameObject opponent)
        {
            // The melee attack queues stateIdle after each strike, so once idle is playing, later
            // attacks go straight to the strike without resurfacing.
            if (enemy_Control.AnimationCurrent == stateIdle)
            {
                base.AttackOpponent(opponent);
            }
            else
            {
                // The target is kept for OnStateComplete. The surfacing animation starts only
                // while the enemy is alive.
                oppt = opponent;
                if (enemy_Control.isLife())
                {
                    enemy_Control.CallAnimation(stateUp, false, 1, true);
                }
            }
        }
    }
}
