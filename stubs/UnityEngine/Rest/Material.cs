// Stand-in for Unity's Material and MaterialPropertyBlock: a material stores the values set on it (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        private Color m_Color = Color.white;
        private Vector2 m_MainTextureOffset = new Vector2(0f, 0f);
        private Vector2 m_MainTextureScale = new Vector2(1f, 1f);

        // The renderer that made this copy through Renderer.material.
        internal Renderer owner;

        internal Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Color = source.m_Color;
            m_MainTextureOffset = source.m_MainTextureOffset;
            m_MainTextureScale = source.m_MainTextureScale;
        }

        public Color color { get => m_Color; set => m_Color = value; }
        public Vector2 mainTextureOffset { get => m_MainTextureOffset; set => m_MainTextureOffset = value; }
        public Vector2 mainTextureScale { get => m_MainTextureScale; set => m_MainTextureScale = value; }

        public void SetFloat(string name, float value)
        {
            m_Floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return m_Floats.TryGetValue(name, out value) ? value : 0f;
        }
    }

    // Its values go to Renderer.SetPropertyBlock, which keeps none.
    public sealed class MaterialPropertyBlock
    {
        public void SetColor(string name, Color value)
        {
        }
    }
}
