/*
 * Base for enemies whose damage is dealt at a Spine animation event rather than when the attack
 * starts. AttackOpponent faces the target, plays a random clip from stateAttacks with idle queued
 * after it, and stores that clip's length as the attack time. The matching eventAttack later calls
 * the empty OnEventAttack hook that subclasses fill.
 */
using Spine.Unity;
using UnityEngine;

public class EnemyCarry_Attack : Enemy_Attack
{
    [SerializeField, SpineAnimation] string[] stateAttacks;
    [SerializeField, SpineAnimation] string stateIdle;
    [SerializeField, SpineEvent] string eventAttack;
    protected float damage => enemy_Control.enemyData.damage;

    protected override void Start()
    {
        base.Start();

        enemy_Control.AddEvent(OnEvent);
    }
    protected override void AttackOpponent(GameObject opponent)
    {
        base.AttackOpponent(opponent);
        enemy_Control.RotateFollow(opponent.transform.position);

        string state = stateAttacks[Random.Range(0, stateAttacks.Length)];
        enemy_Control.CallAnimation(state, false, 1f, true);
        enemy_Control.AddAnimation(stateIdle, true, 1f, true);
        timeAnimationAttack = enemy_Control.GetDuration(state);
    }
    protected virtual void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventAttack)
        {
            OnEventAttack();
        }
    }
    protected virtual void OnEventAttack()
    {

    }
}
