/*
 * On each attack event, takes a fireball through StaticFunc.PoolingObj, places it at
 * posAttackFireBall and launches it as a homing shot at the opponent. FireBall switches itself off
 * when the opponent is missing.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyOrangeDragon_Attack : EnemyCarry_Attack
{
    [SerializeField] GameObject fireBallSource;
    [SerializeField] Transform posAttackFireBall;
    List<GameObject> listfireBall = new List<GameObject>();

    protected override void OnEventAttack()
    {
        base.OnEventAttack();
        GameObject fireBall = StaticFunc.PoolingObj(listfireBall, fireBallSource);
        fireBall.SetActive(true);
        fireBall.transform.position = posAttackFireBall.position;
        fireBall.GetComponent<FireBall>().Fire(gameObject, opponent, damage);
    }
}
