// Stand-in for Unity's Physics2D and RaycastHit2D: overlap and ray queries over the enabled 2D colliders of active GameObjects, with layer masks, in creation order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        // Colliders that take part in queries: enabled, on a live active object of a layer in the mask.
        static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (GameObject go in GameObject.AllLive)
            {
                if (!go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0) continue;
                foreach (Collider2D col in go.GetComponents<Collider2D>())
                {
                    if (col.enabled) yield return col;
                }
            }
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D col in Colliders(layerMask))
            {
                if (col.OverlapsCircle(point, radius)) found.Add(col);
            }
            return found.ToArray();
        }

        // Of several colliders, the one with the lowest z (nearest the camera) is returned, as in Unity.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            Collider2D found = null;
            foreach (Collider2D col in Colliders(layerMask))
            {
                if (col.OverlapsCircle(point, radius) && (found == null || col.transform.position.z < found.transform.position.z)) found = col;
            }
            return found;
        }

        public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
        {
            return OverlapCircle(point, 0f, layerMask);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit2D> hits = Cast(origin, direction, distance, layerMask);
            return hits.Count > 0 ? hits[0] : default(RaycastHit2D);
        }

        public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit2D> hits = Cast(origin, direction, distance, layerMask);
            int n = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = hits[i];
            return n;
        }

        // Every hit within distance, nearest first (ties in creation order). A zero direction finds the
        // colliders at the origin; a ray starting inside a collider hits it at distance 0.
        static List<RaycastHit2D> Cast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float len = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 dir = len > 0f ? new Vector2(direction.x / len, direction.y / len) : new Vector2(0f, 0f);
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D col in Colliders(layerMask))
            {
                float d;
                bool hit = len > 0f ? col.Cast(origin, dir, out d) : col.OverlapsCircle(origin, d = 0f);
                if (hit && d <= distance) hits.Add(new RaycastHit2D(col, d));
            }
            return hits.OrderBy(h => h.distance).ToList();
        }
    }

    public struct RaycastHit2D
    {
        internal RaycastHit2D(Collider2D collider, float distance)
        {
            this.collider = collider;
            this.distance = distance;
        }

        public Collider2D collider { get; }
        public float distance { get; }
    }
}
