/*
 * On each attack animation event, fetches an arrow through StaticFunc.PoolingObj with this
 * component's own list and places it at posAttackArrow. It then fires the arrow at the current
 * opponent with the enemy's damage and no collision callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class BossFireArrow_Attack : EnemyCarry_Attack
{
    [SerializeField] GameObject arrowSource;
    [SerializeField] Transform posAttackArrow;
    List<GameObject> listArrow = new List<GameObject>();
    protected override void OnEventAttack()
    {
        base.OnEventAttack();

        GameObject arrow = StaticFunc.PoolingObj(listArrow, arrowSource);
        arrow.SetActive(true);
        arrow.transform.position = posAttackArrow.position;
        arrow.GetComponent<Arrow>().Fire(opponent, damage,null);
    }
}
