/*
 * Melee attack that refuses to attack while the EnemySpawnChild_Control on the same object reports
 * isActionSpawn, on top of every base condition.
 */
using UnityEngine;


namespace enemy
{
    public class EnemySpawnChild_Attack : EnemyMelee_Attack
    {
        EnemySpawnChild_Control enemySpawnChild_Control;
        protected override void Awake()
        {
            base.Awake();
            enemySpawnChild_Control = GetComponent<EnemySpawnChild_Control>();
        }
        protected override bool canAttack
        {
            get
            {
                return base.canAttack && !enemySpawnChild_Control.isActionSpawn;
            }
        }
    }
}
