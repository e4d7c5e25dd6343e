// Stand-in for TextMesh Pro's TextMeshPro component: holds the text, its colours and size (nothing is drawn).
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshPro : Graphic
    {
        public string text { get; set; } = "";

        public Color32 faceColor { get; set; } = new Color32(255, 255, 255, 255);

        public float fontSize { get; set; } = 36f;

        public float alpha
        {
            get => color.a;
            set
            {
                Color c = color;
                c.a = value;
                color = c;
            }
        }
    }
}
