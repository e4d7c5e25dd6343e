// Stand-in for Unity's AudioClip: no sound data, only its length (AudioClip.Create as in Unity).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private float m_Length;

        public float length => m_Length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Length = (float)lengthSamples / frequency;
            return clip;
        }
    }
}
