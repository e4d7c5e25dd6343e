/*
 * Drops a bomb from posAttack on each attack event, aimed at where the opponent stands at that
 * moment. The bomb damages layerOpponent targets where it lands. No bomb is dropped if opponent is
 * null by then.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyHelicopter_Attack : EnemyCarry_Attack
{
    [SerializeField] Transform posAttack;
    [SerializeField] GameObject bombSource;
    List<GameObject> listBomb = new List<GameObject>();
    protected override void OnEventAttack()
    {
        base.OnEventAttack();

        if (opponent != null)
        {
            GameObject bomb = StaticFunc.PoolingObj(listBomb, bombSource);
            bomb.SetActive(true);
            bomb.transform.position = posAttack.position;
            bomb.GetComponent<Bomb>().Fire(opponent.transform.position, damage, layerOpponent);
        }
    }
}
