/*
 * Melee attack whose attack event first runs the normal melee hit, then passes the enemy's own
 * current Hp as loss to its own Hit, with no attacker.
 */
using UnityEngine;
using Spine;

namespace enemy
{
    public class EnemyBomb_Attack : EnemyMelee_Attack
    {
        protected override void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            base.OnEvent(trackEntry, e);
            if (e.Data.Name == eventAttack)
            {
                enemy_Control.Hit(enemy_Control.Hp, null, 0);
            }
        }
    }
}
