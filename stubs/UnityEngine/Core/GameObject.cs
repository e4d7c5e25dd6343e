// Stand-in for Unity's GameObject: components in order (GetComponent matches interfaces with `is`), active state that children inherit, tag, layer, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private static readonly List<GameObject> s_All = new List<GameObject>();

        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_ActiveInHierarchy;   // cached; Engine.RefreshActive keeps it current
        internal bool m_IsAsset;             // a Resources.Register'd prefab: out of the scene, gets no messages
        internal bool m_Building;            // a copy being built by Instantiate: inactive until it is finished
        internal bool m_DontDestroyOnLoad;

        /// <summary>
        /// Any int is kept here, while Unity accepts layers only from 0 to 31 and logs an error
        /// otherwise.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
        /// defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            s_All.Add(this);
            m_ActiveInHierarchy = ComputeActive();
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        // Stand-in only: every live (not destroyed) GameObject of the scene, in creation order (Resources.Register'd prefabs excluded).
        internal static IEnumerable<GameObject> AllLive
        {
            get
            {
                for (int i = 0; i < s_All.Count; i++)
                {
                    GameObject go = s_All[i];
                    if (!go.m_Destroyed && !go.m_IsAsset) yield return go;
                }
            }
        }

        // Drops destroyed objects from the list (Engine calls it between frames).
        internal static void Compact() { s_All.RemoveAll(g => g.m_Destroyed); }
        internal static void ClearAll() { s_All.Clear(); }
        internal static List<GameObject> AllRaw => s_All;

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveInHierarchy;

        internal bool ComputeActive()
        {
            if (m_Destroyed || m_IsAsset || m_Building || !m_ActiveSelf) return false;
            Transform p = m_Transform.m_Parent;
            return p == null || p.m_GameObject.m_ActiveInHierarchy;
        }

        public void SetActive(bool value)
        {
            // A destroyed object is ignored silently here, unlike Unity, which throws
            // MissingReferenceException.
            if (m_Destroyed || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.RefreshActive(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        // An active object by name, or by path "Parent/Child" ("/Root/Child" from a root).
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in AllLive)
            {
                if (!go.m_ActiveInHierarchy || go.name != parts[0]) continue;
                if (fromRoot && go.m_Transform.m_Parent != null) continue;
                if (parts.Length == 1) return go;
                Transform t = go.m_Transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                if (t != null && t.m_GameObject.m_ActiveInHierarchy) return t.m_GameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined just gives null in this stub, unlike Unity, which throws.
            foreach (GameObject go in AllLive)
            {
                if (go.m_ActiveInHierarchy && go.tag == tag) return go;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            // Adding to a destroyed object gives null here, while Unity throws
            // MissingReferenceException.
            if (m_Destroyed) return null;
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType) || componentType == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add " + componentType.Name + " to " + name);
                return null;
            }
            Component c = AddComponentRaw(componentType);
            if (c is MonoBehaviour mb && m_ActiveInHierarchy) Engine.Sync(mb);
            return c;
        }

        // Creates and attaches the component without any message.
        internal Component AddComponentRaw(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb) Engine.Register(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T t) return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T t) list.Add(t);
            }
            return list.ToArray();
        }

        // Self first, then the children depth first; only active objects unless includeInactive.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (includeInactive || m_ActiveInHierarchy)
            {
                T t = GetComponent<T>();
                if (t != null) return t;
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                T t = child.m_GameObject.GetComponentInChildren<T>(includeInactive);
                if (t != null) return t;
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (includeInactive || m_ActiveInHierarchy) list.AddRange(GetComponents<T>());
            foreach (Transform child in m_Transform.m_Children) child.m_GameObject.CollectInChildren(list, includeInactive);
        }

        // Self first, then each parent up to the root.
        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched too in this stub, while Unity's default skips
            // components on inactive objects.
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T found = t.m_GameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }
}
