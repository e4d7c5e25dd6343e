/*
 * Extends map-army init so that once the base has placed the unit at pos, its life component is
 * started through ArmyLife_Control.
 */
using soldier;
using UnityEngine;

namespace soldier
{
    public class ArmyLife_Init : ArmyInMap_Init
    {
        private ArmyLife_Control armyLife_Control;

        protected override void Awake()
        {
            base.Awake();
            armyLife_Control = GetComponent<ArmyLife_Control>();
        }

        public override void Init(Vector3 pos)
        {
            base.Init(pos);
            armyLife_Control.Life();
        }
    }
}
