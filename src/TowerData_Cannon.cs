/*
 * Tower data asset adding time and damage values for a surrounding attack and for a super rocket
 * attack.
 */
using tower;
using UnityEngine;
[CreateAssetMenu(menuName = "Tower/Tower Data Cannon")]
public class TowerData_Cannon : TowerData
{
    public float timeAttackAround;
    public float damageAttackAround;
    public float timeAttackSuperRocket;
    public float damageAttackSuperRocket;
}
