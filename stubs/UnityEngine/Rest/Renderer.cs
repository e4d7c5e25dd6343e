// Stand-in for Unity's Renderer, SpriteRenderer, LineRenderer and TrailRenderer: hold what the code sets (nothing is drawn); bounds in world space.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material m_Material;
        [SerializeField] private int m_SortingOrder;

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

        // Nothing is drawn, so the block's values are not kept.
        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;
        // The sprite art is missing, so the drawn size is one unit until set.
        [SerializeField] private Vector2 m_Size = new Vector2(1f, 1f);
        [SerializeField] private bool m_FlipX;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public Vector2 size { get => m_Size; set => m_Size = value; }
        public bool flipX { get => m_FlipX; set => m_FlipX = value; }

        public override Bounds bounds => Shape2D.BoundsOf(Shape2D.Box(transform, size), transform.position.z);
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
}
