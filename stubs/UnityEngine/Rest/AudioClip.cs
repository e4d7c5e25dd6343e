// Stand-in for Unity's AudioClip: no sound data, only its length (asset data).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] private float m_Length;

        public float length => m_Length;
    }
}
