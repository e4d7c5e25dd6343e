/*
 * Data asset that extends CharacterData with one extra float, timeAttack, for the boss dragon.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "BossDragon/Data BossDragon")]
public class BossDragonData : CharacterData
{
    public float timeAttack;
}
