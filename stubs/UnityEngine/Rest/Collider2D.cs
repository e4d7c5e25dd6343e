// Stand-in for Unity's Collider2D, CircleCollider2D, BoxCollider2D and PolygonCollider2D: world-space shapes (transform position, rotation, scale) for the Physics2D queries.
using System;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Bounds bounds => GetBounds();

        public bool OverlapPoint(Vector2 point)
        {
            return OverlapsCircle(point, 0f);
        }

        // The outline in world space; a bare Collider2D has none (Unity only adds its subclasses).
        internal virtual Vector2[] WorldPoints() { return new Vector2[0]; }

        internal virtual bool OverlapsCircle(Vector2 center, float radius) { return Shape2D.OverlapsCircle(WorldPoints(), center, radius); }

        internal virtual bool Cast(Vector2 origin, Vector2 direction, out float distance) { return Shape2D.Cast(WorldPoints(), origin, direction, out distance); }

        internal virtual Bounds GetBounds() { return Shape2D.BoundsOf(WorldPoints(), transform.position.z); }
    }

    public class CircleCollider2D : Collider2D
    {
        [SerializeField] private float m_Radius = 0.5f;

        public float radius { get => m_Radius; set => m_Radius = value; }

        float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        internal override bool OverlapsCircle(Vector2 center, float r)
        {
            // Always centred on the transform position, unlike Unity, where the collider's offset
            // can move the circle away from it.
            Vector2 c = transform.position;
            float dx = center.x - c.x, dy = center.y - c.y, sum = WorldRadius + r;
            return dx * dx + dy * dy <= sum * sum;
        }

        internal override bool Cast(Vector2 origin, Vector2 direction, out float distance)
        {
            Vector2 c = transform.position;
            float r = WorldRadius;
            float ox = origin.x - c.x, oy = origin.y - c.y;
            float cc = ox * ox + oy * oy - r * r;
            distance = 0f;
            if (cc <= 0f) return true;
            float b = ox * direction.x + oy * direction.y;
            float disc = b * b - cc;
            if (disc < 0f || b > 0f) return false;
            distance = -b - (float)Math.Sqrt(disc);
            return true;
        }

        internal override Bounds GetBounds()
        {
            float d = WorldRadius * 2f;
            return new Bounds(transform.position, new Vector3(d, d, 0f));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = new Vector2(1f, 1f);

        public Vector2 size { get => m_Size; set => m_Size = value; }

        /// <summary>
        /// The box is always centred on the transform, unlike Unity, where offset shifts the box
        /// and edgeRadius rounds and enlarges it.
        /// </summary>
        internal override Vector2[] WorldPoints() { return Shape2D.Box(transform, size); }
    }

    public class PolygonCollider2D : Collider2D
    {
        // The outline in local space; the art that Unity traces it from is missing, so a unit square.
        [SerializeField] private Vector2[] m_Points =
        {
            new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f)
        };

        internal override Vector2[] WorldPoints()
        {
            Vector2[] w = new Vector2[m_Points.Length];
            for (int i = 0; i < w.Length; i++) w[i] = transform.TransformPoint(m_Points[i]);
            return w;
        }
    }

    /// Plane geometry shared by the colliders and renderers.
    internal static class Shape2D
    {
        // The corners of a size.x by size.y box centred on the transform, in world space.
        internal static Vector2[] Box(Transform t, Vector2 size)
        {
            float hx = size.x / 2f, hy = size.y / 2f;
            return new Vector2[]
            {
                t.TransformPoint(new Vector3(-hx, -hy, 0f)),
                t.TransformPoint(new Vector3(hx, -hy, 0f)),
                t.TransformPoint(new Vector3(hx, hy, 0f)),
                t.TransformPoint(new Vector3(-hx, hy, 0f)),
            };
        }

        internal static bool OverlapsCircle(Vector2[] p, Vector2 center, float radius)
        {
            if (Contains(p, center)) return true;
            for (int i = 0; i < p.Length; i++)
            {
                if (SegmentDistance(center, p[i], p[(i + 1) % p.Length]) <= radius) return true;
            }
            return false;
        }

        // Distance along the (unit) direction to the first edge crossed; 0 when the origin is inside.
        internal static bool Cast(Vector2[] p, Vector2 origin, Vector2 direction, out float distance)
        {
            distance = 0f;
            if (Contains(p, origin)) return true;
            bool hit = false;
            for (int i = 0; i < p.Length; i++)
            {
                Vector2 a = p[i], b = p[(i + 1) % p.Length];
                float ex = b.x - a.x, ey = b.y - a.y;
                float denom = direction.x * ey - direction.y * ex;
                if (Math.Abs(denom) < 1e-9f) continue;
                float ax = a.x - origin.x, ay = a.y - origin.y;
                float t = (ax * ey - ay * ex) / denom;
                float s = (ax * direction.y - ay * direction.x) / denom;
                if (t < 0f || s < 0f || s > 1f) continue;
                if (!hit || t < distance) distance = t;
                hit = true;
            }
            return hit;
        }
        // Even-odd rule; points on an edge count as inside.
        internal static bool Contains(Vector2[] poly, Vector2 p)
        {
            if (poly.Length == 0) return false;
            bool inside = false;
            for (int i = 0, j = poly.Length - 1; i < poly.Length; j = i++)
            {
                if (SegmentDistance(p, poly[i], poly[j]) == 0f) return true;
                if ((poly[i].y > p.y) != (poly[j].y > p.y)
                    && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        internal static float SegmentDistance(Vector2 p, Vector2 a, Vector2 b)
        {
            float ex = b.x - a.x, ey = b.y - a.y;
            float len2 = ex * ex + ey * ey;
            float t = len2 == 0f ? 0f : ((p.x - a.x) * ex + (p.y - a.y) * ey) / len2;
            t = Math.Max(0f, Math.Min(1f, t));
            float dx = p.x - (a.x + t * ex), dy = p.y - (a.y + t * ey);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        internal static Bounds BoundsOf(Vector2[] points, float z)
        {
            if (points.Length == 0) return new Bounds(new Vector3(0f, 0f, z), Vector3.zero);
            float minX = points[0].x, maxX = minX, minY = points[0].y, maxY = minY;
            foreach (Vector2 p in points)
            {
                minX = Math.Min(minX, p.x); maxX = Math.Max(maxX, p.x);
                minY = Math.Min(minY, p.y); maxY = Math.Max(maxY, p.y);
            }
            return new Bounds(new Vector3((minX + maxX) / 2f, (minY + maxY) / 2f, z), new Vector3(maxX - minX, maxY - minY, 0f));
        }
    }
}
