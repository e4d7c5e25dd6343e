// Stand-in for Unity's UnityEngine.UI.Graphic: the base of drawn UI elements, holding their colour (reached as TextMeshPro.color).
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public virtual Color color { get => m_Color; set => m_Color = value; }
    }
}
