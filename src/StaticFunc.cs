using System.Collections.Generic;
using UnityEngine;

public static class StaticFunc
{
    /// <summary>
    /// Returns an inactive GameObject of the pool, or a new copy of source added to the pool when
    /// all are in use. The caller activates it.
    /// </summary>
    public static T PoolingObj<T>(List<T> pool, T source) where T : Object
    {
        for (int i = 0; i < pool.Count; i++)
        {
            if (!(pool[i] as GameObject).activeSelf)
            {
                return pool[i];
            }
        }
        T obj = Object.Instantiate(source);
        pool.Add(obj);
        return obj;
    }

    /// <summary>
    /// The component T of the collider at this world point (the top one when several overlap),
    /// or null.
    /// </summary>
    public static T GetObjAtPosition<T>(this Vector2 pos)
    {
        Collider2D col = Physics2D.OverlapPoint(pos);
        if (col)
        {
            return col.GetComponent<T>();
        }
        return default(T);
    }

    public static bool HasCollider(this Vector2 pos, LayerMask layer)
    {
        return Physics2D.OverlapPoint(pos, layer);
    }

    public static bool InCollider(Vector2 point, Collider2D collider)
    {
        return collider.OverlapPoint(point);
    }

    /// <summary>
    /// True with the given chance in percent, drawn anew on each call.
    /// </summary>
    public static bool RandomProbability(float percent)
    {
        return Random.Range(0f, 100f) < percent;
    }

    /// <summary>
    /// The z angle in degrees that turns the local right axis at from toward to.
    /// </summary>
    public static float LookAt(Vector3 from, Vector3 to)
    {
        return Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// The y at x of the line through p1 and p2 (x and y only).
    /// </summary>
    public static float LineThroughtTwoPoints(float x, Vector3 p1, Vector3 p2)
    {
        return p1.y + (x - p1.x) * (p2.y - p1.y) / (p2.x - p1.x);
    }
}
