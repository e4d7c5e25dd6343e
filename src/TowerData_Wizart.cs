/*
 * Tower data asset adding heal amount, heal range and two ghost timing fields to TowerData.
 */
using tower;
using UnityEngine;
[CreateAssetMenu(menuName = "Tower/Tower Data Wizart")]
public class TowerData_Wizart : TowerData
{
	public float hpHeal;
	public float rangerHeal;
	public float timeGhostAttack;
	public float timeGhost;
}
