using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Smooth curves through a row of points. Each inner point is the control point of a quadratic
/// Bezier piece running between the midpoints on either side of it; the first piece starts on the
/// first point and the last ends on the last point. Three points give the plain quadratic curve,
/// two a straight line. The returned points lie about step apart along the curve, starting on the
/// first point and ending on the last.
/// </summary>
public static class Bezier
{
    public static List<Vector3> GetListPointCurve(Transform[] points, float step)
    {
        Vector3[] positions = new Vector3[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            positions[i] = points[i].position;
        }
        return GetListPositionCurve(positions, step);
    }

    public static List<Vector3> GetListPositionCurve(Vector3[] points, float step)
    {
        List<Vector3> listPoint = new List<Vector3>();
        int last = points.Length - 1;
        Vector3 start = points[0];
        listPoint.Add(start);
        if (last == 1)
        {
            AddCurve(listPoint, start, (start + points[1]) / 2, points[1], step);
        }
        for (int i = 1; i < last; i++)
        {
            Vector3 end = i == last - 1 ? points[last] : (points[i] + points[i + 1]) / 2;
            AddCurve(listPoint, start, points[i], end, step);
            start = end;
        }
        return listPoint;
    }

    /// <summary>
    /// Adds the points after p0 up to p1; their count comes from the length of the control
    /// polygon, which is never shorter than the curve.
    /// </summary>
    private static void AddCurve(List<Vector3> listPoint, Vector3 p0, Vector3 control, Vector3 p1, float step)
    {
        float length = Vector3.Distance(p0, control) + Vector3.Distance(control, p1);
        int count = Mathf.Max(1, Mathf.CeilToInt(length / step));
        for (int i = 1; i <= count; i++)
        {
            float t = (float)i / count;
            listPoint.Add((1 - t) * (1 - t) * p0 + 2 * (1 - t) * t * control + t * t * p1);
        }
    }
}
