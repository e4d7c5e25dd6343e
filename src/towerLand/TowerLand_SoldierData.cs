/*
 * Keeps a land plot's soldiers in formation around a flag point. Adding, removing or moving the
 * flag rebuilds the offset list and sends soldiers to the flag plus their offset. Moving the flag
 * moves every soldier. Adding or removing moves only soldiers that are not attacking, plus the one
 * passed in. Each moved soldier cannot attack until it arrives and goes idle.
 */
using System;
using System.Collections.Generic;
using soldier;
using towerLand;
using towerMain;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerLand
{
    public class TowerLand_SoldierData : MonoBehaviour
    {
        [SerializeField] private Transform posInitSoldier = null;

        #region variable

        public List<ISoldier> ListSoldier { get; } = new List<ISoldier>();

        private Vector3 posF;
        public Vector3 posFlagSoldier
        {
            get { return posF; }
            set
            {
                posF = value;
                // Any flag change re-sorts with mustMove true, so attacking soldiers are pulled
                // into formation too.
                SortSoldier(true, null);
            }
        }

        #endregion

        private void Start()
        {
            ResetParam();
        }

        public void ResetParam()
        {
            FindFlag();
            ListSoldier.Clear();
        }

        private void FindFlag()
        {
            var point = posInitSoldier.position;
            point.z = point.y;
            posFlagSoldier = point;
        }

        public void AddSoldier(ISoldier iSoldier)
        {
            // New soldiers go to the front, so they take the first offset and existing soldiers
            // shift one slot.
            ListSoldier.Insert(0, iSoldier);
            SortSoldier(false, iSoldier);
        }

        public void RemoveSoldier(ISoldier iSoldier)
        {
            ListSoldier.Remove(iSoldier);
            SortSoldier(false, iSoldier);
        }

        public void SelectAllSoldier(bool selected)
        {
            for (var i = 0; i < ListSoldier.Count; i++) ListSoldier[i].Selected(selected);
        }

        private void SortSoldier(bool mustMove, ISoldier iSol)
        {
            GetListPosSoldier(listPos, ListSoldier.Count);
            for (var i = 0; i < ListSoldier.Count; i++)
            {
                var iSoldier = ListSoldier[i];
                var posTarget = posFlagSoldier + listPos[i];

                if (mustMove || !iSoldier.isAttacking || iSoldier == iSol)
                {
                    iSoldier.SetCanAttack(false);
                    iSoldier.StopAction();
                    iSoldier.posStand = iSoldier.MoveTo(posTarget,
                        (a) =>
                        {
                            iSoldier.IdleAction();
                            iSoldier.SetCanAttack(true);
                        });
                }
            }
        }

        private List<Vector3> listPos = new List<Vector3>();

        private void GetListPosSoldier(List<Vector3> listPoint, int countSoldier)
        {
            listPoint.Clear();
            // Spreads countSoldier points evenly on an ellipse half as tall as it is wide, scaled
            // by sizeBlock, with z equal to y. For 2 soldiers, angles 45 and 225 give about (0.21,
            // 0.11, 0.11) and its opposite. For 3, points start at 135 and step by 120 degrees.
            // For 4, they start at 90. An odd count above 3 adds a centre point first and spreads
            // the rest, so 5 gives the centre plus 180, 270, 360 and 450 degrees. One soldier gets
            // a zero offset.
            var angle = 45f;
            var sizeBlock = 0.3f;
            var count = (float) countSoldier;
            if (count == 1) sizeBlock = 0f;

            if (count == 2) sizeBlock = 0.3f;

            if (count % 2 == 1)
            {
                if (count > 3)
                {
                    listPoint.Add(Vector3.zero);
                    count -= 1;
                }

                angle += 90;
            }

            if (count == 4) angle += 45;

            var a = angle;
            while (a < 360 + angle)
            {
                var u = a * Mathf.Deg2Rad;
                var x = Mathf.Cos(u);
                var y = Mathf.Sin(u) * 0.5f;
                var z = y;
                listPoint.Add(new Vector3(x, y, z) * sizeBlock);
                // With zero soldiers, 360 / 0 is infinity in float, so one point is added and the
                // loop ends.
                a += 360 / count;
            }
        }
    }
}
