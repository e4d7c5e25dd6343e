/*
 * Draws editor gizmos for listPoint while the object is selected: a line between each pair of
 * consecutive points, a blue sphere on the first point, a red sphere on the last and line-coloured
 * spheres on the rest. Points are drawn as given, at z 0, without the object's transform.
 */
using System.Collections.Generic;
using UnityEngine;
namespace DrawCollider2D
{
    [RequireComponent(typeof(PolygonCollider2D))]
    public class DrawCollider2D : MonoBehaviour
    {
        private Color cLine = new Color32(141, 233, 135, 255);
        private Color cStart = Color.blue;
        private Color cEnd = Color.red;
        public List<Vector2> listPoint = new List<Vector2>();
        void OnDrawGizmosSelected()
        {
            if (listPoint.Count > 0)
            {
                // Walks backward from the last point, drawing the segment to the previous point
                // each pass. The loop stops at 1, so point 0 gets its sphere after the loop.
                for (int i = listPoint.Count - 1; i > 0; i--)
                {
                    Gizmos.color = cLine;
                    Vector2 p1 = listPoint[i];
                    Vector2 p2 = listPoint[i - 1];
                    Gizmos.DrawLine(p1, p2);

                    if (i == listPoint.Count - 1)
                    {
                        Gizmos.color = cEnd;
                    }

                    Gizmos.DrawSphere(p1, 0.1f);
                }
                Gizmos.color = cStart;

                Gizmos.DrawSphere(listPoint[0], 0.1f);
            }
        }

    }
}
