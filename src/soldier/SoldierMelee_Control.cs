/*
 * Soldier control that routes the strong state to SoldierMelee_Strong. A new move or the unit's
 * destruction ends any running strong state before the base behaviour continues.
 */
using System;
using UnityEngine;

namespace soldier
{
    public class SoldierMelee_Control : Soldier_Control
    {
        private SoldierMelee_Strong soldierMelee_Strong;

        protected override void Awake()
        {
            base.Awake();
            soldierMelee_Strong = GetComponent<SoldierMelee_Strong>();
        }

        public void Strong(float time)
        {
            soldierMelee_Strong.Strong(time);
        }

        public bool isStrong { get { return soldierMelee_Strong.IsStrong; } }

        public override Vector3 MoveTo(Vector3 destination, Action<bool> onMoveTo)
        {
            // Any move order ends strong mode, so the soldier loses its 80 percent damage cut as
            // soon as it is sent somewhere.
            GetSoldierMelee_Strong().ResetParam();
            return base.MoveTo(destination, onMoveTo);
        }

        SoldierMelee_Strong GetSoldierMelee_Strong()
        {
            return soldierMelee_Strong;
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            soldierMelee_Strong.ResetParam();
        }
    }
}
