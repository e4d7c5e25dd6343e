// Stand-in for Unity's Animator, AnimatorUpdateMode and Animation: the clips are art and missing, so they record the state played and the parameters set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [SerializeField] private AnimatorUpdateMode m_UpdateMode;
        private float m_Speed = 1f;
        private string m_State;
        private Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public float speed { get => m_Speed; set => m_Speed = value; }
        public AnimatorUpdateMode updateMode { get => m_UpdateMode; set => m_UpdateMode = value; }

        // Stand-in only: the state last played (null before any).
        public string state => m_State;

        public void Play(string stateName)
        {
            m_State = stateName;
        }

        public void PlayInFixedTime(string stateName, int layer)
        {
            m_State = stateName;
        }

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        // As in Unity, also reads a trigger: true once set.
        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }

        public void SetTrigger(string name)
        {
            m_Bools[name] = true;
        }
    }

    public enum AnimatorUpdateMode
    {
        Normal = 0,
        UnscaledTime = 2
    }

    public sealed class Animation : Behaviour
    {
        private string m_State;

        // Stand-in only: the clip last played (null before any).
        public string state => m_State;

        // The clips are missing, so any name plays.
        public bool Play(string animation)
        {
            m_State = animation;
            return true;
        }
    }
}
