// Stand-in for Unity's Object: name, fake null (a destroyed object equals null and is false), Destroy at the end of the frame, Instantiate, FindObject(s)OfType, DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        private string m_Name = "";

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value; }

        /// <summary>
        /// An object counts as null here only once destroyed, whereas Unity also treats a component
        /// made with new, which has no native counterpart, as equal to null.
        /// </summary>
        internal static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

        private static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = IsNull(lhs), rhsNull = IsNull(rhs);
            if (lhsNull || rhsNull) return lhsNull && rhsNull;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null) return false;
            return CompareBaseObjects(this, o);
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }

        // Destroy takes effect at the end of the current frame (or of the next Engine.Tick), or after t seconds of scaled time.
        public static void Destroy(Object obj, float t = 0f) { Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go)) return;
            // A child object marks its root here, so the whole hierarchy is kept; Unity instead
            // ignores a non-root object and logs a warning.
            go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, false, default, default); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Instantiate(original, parent, false, default, default); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        // Components (or GameObjects) of active scene objects, in creation order.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T found in Find<T>()) return found;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return new List<T>(Find<T>()).ToArray();
        }

        private static IEnumerable<T> Find<T>() where T : Object
        {
            foreach (GameObject go in GameObject.AllLive)
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) { yield return g; continue; }
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!c.m_Destroyed && c is T t) yield return t;
                }
            }
        }
    }
}
