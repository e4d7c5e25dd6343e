/*
 * Builds parallel lanes along a path defined by this object's children, taken in sibling order.
 * The path is sampled into points at most 5 units apart. Each lane is that sampled path shifted
 * sideways by a fixed offset. Lanes are built once in Awake and rebuilt on every gizmo draw so
 * edits appear in the editor.
 */
using System.Collections.Generic;
using UnityEngine;

namespace road
{
    public class Road_Data : MonoBehaviour
    {
        public TypeCharacterMove typeMove;
        [SerializeField] float radius = 1;
        /// <summary>
        /// With countRandomRoad fixed at 3 this is (3 - 1) / 2 + 1 = 2.
        /// </summary>
        int noise { get => (countRandomRoad - 1) / 2 + 1; }
        List<Vector3>[] listPoint;
        public List<Vector3>[] ListPoint { get => listPoint; }
        int countRandomRoad { get => 3; }
        void Awake()
        {
            listPoint = GetRoad().ToArray();
        }

        /// <summary>
        /// Samples the path from the first child to the last and returns the centre lane followed
        /// by pairs of side lanes. With noise 2 the loop runs only for i = 1, giving three lanes:
        /// the centre and one at radius / 2 on each side. For example, children at (0,0) and (12,0)
        /// give the samples (0,0), (5,0), (10,0) and (12,0).
        /// </summary>
        List<List<Vector3>> GetRoad()
        {
            List<Vector2> listFlag = new List<Vector2>();
            listFlag.Add(transform.GetChild(0).position);
            for (int i = 1; i < transform.childCount; i++)
            {
                Vector3 posStart = transform.GetChild(i - 1).position;
                Vector3 posEnd = transform.GetChild(i).position;

                // MoveTowards stops exactly on posEnd, so the loop ends and each segment's
                // endpoint is added once.
                while (posStart != posEnd)
                {
                    Vector3 pos;
                    pos = Vector3.MoveTowards(posStart, posEnd, 5);
                    posStart = pos;
                    listFlag.Add(pos);
                }
            }

            List<List<Vector3>> listReturn = new List<List<Vector3>>();
            listReturn.Add(CreatePoint(listFlag, 0, 0));
            for (int i = 1; i < noise; i++)
            {
                listReturn.Add(CreatePoint(listFlag, radius * i / noise, 1));
                listReturn.Add(CreatePoint(listFlag, radius * i / noise, -1));
            }

            return listReturn;
        }
        /// <summary>
        /// Shifts each sample sideways by radius along the path's left normal, flipped when signal
        /// is -1. A signal of 0 leaves the sample unchanged. Paths with two or fewer samples
        /// produce an empty lane.
        /// </summary>
        List<Vector3> CreatePoint(List<Vector2> listFlag, float radius, int signal)
        {

            List<Vector3> listPointCurrent = new List<Vector3>();
            int lengthFlag = listFlag.Count;
            if (lengthFlag > 2)
            {
                for (int k = 0; k < lengthFlag; k++)
                {
                    // Adding the incoming and outgoing segment vectors averages the direction at a
                    // corner, so the offset bends smoothly. The end points use only their single
                    // neighbouring segment.
                    Vector2 vector2Direction = Vector2.zero;
                    if (k < lengthFlag - 1)
                    {
                        vector2Direction += listFlag[k + 1] - listFlag[k];
                    }
                    if (k > 0)
                    {
                        vector2Direction += listFlag[k] - listFlag[k - 1];
                    }

                    vector2Direction.Normalize();

                    // Rotates the direction 90 degrees counter-clockwise, so with signal 1 the
                    // point moves to the left of the travel direction.
                    Vector2 vector2Forward = new Vector2(-vector2Direction.y, vector2Direction.x) * signal;

                    listPointCurrent.Add(listFlag[k] + vector2Forward * radius);
                }
            }
            return listPointCurrent;
        }

        /// <summary>
        /// Returns true when p1 and p2 lie strictly on the same side of the line through pos1 and
        /// pos2, by checking that the line equation has the same sign at both points.
        /// </summary>
        bool CheckPointWithLine(Vector2 p1, Vector2 p2, Vector2 pos1, Vector2 pos2)
        {
            float a = (pos1.y - pos2.y) / (pos1.x - pos2.x);
            float b = pos1.y - pos1.x * (pos1.y - pos2.y) / (pos1.x - pos2.x);
            return ((a * p1.x - p1.y + b) * (a * p2.x - p2.y + b)) > 0;
        }

        /// <summary>
        /// Captures all children first, because SetSiblingIndex reorders the list while the loop
        /// runs. For children A, B, C the steps give B C A, then C B A, then C B A, which reverses
        /// the path. The lanes are rebuilt only in Awake or a gizmo draw.
        /// </summary>
        public void SwapDirection()
        {
            Transform[] child = new Transform[transform.childCount];
            for (int i = 0; i < child.Length; i++) { child[i] = transform.GetChild(i); }
            for (int i = 0; i < child.Length; i++) { child[i].SetSiblingIndex(child.Length - i - 1); }
        }

        void OnDrawGizmos()
        {
            listPoint = GetRoad().ToArray();
            if (listPoint == null)
            {
                return;
            }
            // Run roads draw in white and other movement types in cyan. The red sphere marks the
            // last point of the centre lane.
            Gizmos.color = (typeMove == TypeCharacterMove.run ? Color.white : Color.cyan);
            for (int j = 0; j < listPoint.Length; j++)
            {
                for (int i = 0; i < listPoint[j].Count - 1; i++)
                {
                    Gizmos.DrawLine(listPoint[j][i], listPoint[j][i + 1]);
                }
            }
            if (listPoint[0].Count > 1)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawSphere(ListPoint[0][listPoint[0].Count - 1], 0.2f);
            }
        }
    }
}
