/*
 * Builds a Bezier curve from this object's child transforms and draws it as gizmo lines. In edit
 * mode the curve is rebuilt on every access, so moving a child updates it. In play mode it is
 * built once and cached in listP.
 */
using System.Collections.Generic;
using UnityEngine;

public class GeneratePoint : MonoBehaviour
{
    [Tooltip("Smooth line")]
    [Range(0.1f, 1f)]
    [SerializeField] private float jump = 1;
    private Transform[] allFlags;
    private List<Vector3> listP = new List<Vector3>();

    private Transform[] AllFlags
    {
        get
        {
            // The array is rebuilt on each access, so it always matches the current children in
            // sibling order.
            allFlags = new Transform[transform.childCount];
            for (int i = 0; i < transform.childCount; i++)
            {
                allFlags[i] = transform.GetChild(i);
            }
            return allFlags;
        }
    }

    public List<Vector3> listPoint
    {
        get
        {
            if (!Application.isPlaying) listP = Bezier.GetListPointCurve(AllFlags, jump);
            else
            {
                // An empty cache is treated as not built, so a curve that yields no points is
                // recomputed on each access.
                if (listP.Count == 0) listP = Bezier.GetListPointCurve(AllFlags, jump);
                else return listP;
            }
            return listP;
        }
    }

    void OnDrawGizmos()
    {
        // The curve is drawn only when there are at least three children.
        if (transform.childCount > 2)
        {
            List<Vector3> points = listPoint;
            for (int i = 0; i < points.Count - 1; i ++)
            {
                Gizmos.DrawLine(points[i], points[i + 1]);
            }
        }
    }
}
