/*
 * Takes melee soldier stats for the given level from the owning tower instead of the base data,
 * and keeps that move speed as the master speed.
 */
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Data : Soldier_Data
    {
        private Soldier_Control soldier_Control;

        protected override void Awake()
        {
            base.Awake();
            soldier_Control = GetComponent<Soldier_Control>();
        }

        public override void SetDataWithLevel(int level)
        {
            armyData = soldier_Control.iTowerSoldier.GetDataSoldierWithLevel(level);
            speedMoveMaster = armyData.speedMove;
        }
    }
}
