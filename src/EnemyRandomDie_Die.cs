/*
 * Picks the death animation at random on each read of StateDie, choosing the base animation or
 * stateDie1 with even odds.
 */
using Spine.Unity;
using UnityEngine;

public class EnemyRandomDie_Die : CharacterOneHp_Die
{
    [SerializeField, SpineAnimation] private string stateDie1;
    protected override string StateDie
    {
        get
        {
            if (Random.Range(0, 2) == 0)
            {
                return base.StateDie;
            }
            return stateDie1;
        }
    }
}
