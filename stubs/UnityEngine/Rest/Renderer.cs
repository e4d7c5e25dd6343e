// Stand-in for Unity's Renderer, SpriteRenderer, LineRenderer, TrailRenderer and MeshRenderer: hold what the code sets (nothing is drawn); bounds in world space.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material m_Material;
        [SerializeField] private int m_SortingOrder;
        private Dictionary<string, Color> m_BlockColors = new Dictionary<string, Color>();

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }

        // As in Unity, the first use gives this renderer its own copy of the material (also after Instantiate).
        public Material material
        {
            get
            {
                if (m_Material == null || m_Material.owner != this)
                {
                    m_Material = m_Material == null ? new Material() : new Material(m_Material);
                    m_Material.owner = this;
                }
                return m_Material;
            }
        }

        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            m_BlockColors = new Dictionary<string, Color>(properties.colors);
        }

        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.colors = new Dictionary<string, Color>(m_BlockColors);
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;
        // The sprite art is missing, so the drawn size is one unit until set.
        [SerializeField] private Vector2 m_Size = new Vector2(1f, 1f);
        [SerializeField] private bool m_FlipX;
        [SerializeField] private bool m_FlipY;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public Vector2 size { get => m_Size; set => m_Size = value; }
        public bool flipX { get => m_FlipX; set => m_FlipX = value; }
        public bool flipY { get => m_FlipY; set => m_FlipY = value; }

        public override Bounds bounds
        {
            get
            {
                float hx = size.x / 2f, hy = size.y / 2f;
                Vector2[] corners =
                {
                    transform.TransformPoint(new Vector3(-hx, -hy, 0f)),
                    transform.TransformPoint(new Vector3(hx, -hy, 0f)),
                    transform.TransformPoint(new Vector3(hx, hy, 0f)),
                    transform.TransformPoint(new Vector3(-hx, hy, 0f)),
                };
                return Shape2D.BoundsOf(corners, transform.position.z);
            }
        }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] private Vector3[] m_Positions = new Vector3[0];
        [SerializeField] private float m_WidthMultiplier = 1f;

        public float widthMultiplier { get => m_WidthMultiplier; set => m_WidthMultiplier = value; }

        public int positionCount
        {
            get => m_Positions.Length;
            set
            {
                Vector3[] p = new Vector3[value];
                Array.Copy(m_Positions, p, Math.Min(value, m_Positions.Length));
                m_Positions = p;
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return m_Positions[index];
        }

        // As in Unity, sets the first positionCount points from the array.
        public void SetPositions(Vector3[] positions)
        {
            Array.Copy(positions, m_Positions, Math.Min(positions.Length, m_Positions.Length));
        }
    }

    public class TrailRenderer : Renderer
    {
        public void Clear()
        {
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
