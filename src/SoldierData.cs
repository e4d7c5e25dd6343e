/*
 * Asset type for soldier stats, adding only its own create-menu entry to ArmyData.
 */
using UnityEngine;
[CreateAssetMenu(menuName ="Soldier/SoldierData")]
public class SoldierData : ArmyData
{

}
