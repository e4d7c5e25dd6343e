/*
 * Army data for soldiers: it starts them at level 1 and holds links to the tower land and the
 * tower that own them.
 */
using UnityEngine;
using tower;

namespace soldier
{
    public class Soldier_Data : Army_Data
    {
        public override void Init()
        {
            base.Init();
            Level = 1;
        }

        public ITowerLand iTowerLand { get; set; }
        public ITowerSoldier iTowerSoldier { get; set; }
    }
}
