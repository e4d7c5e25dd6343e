// Stand-in for Unity's script messages and delayed Invoke: methods found by name (private and inherited ones too), cached per type; exceptions are logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

        // The most derived method of that name taking no parameter (or, for OnApplicationFocus/Pause, one bool).
        internal static MethodInfo Find(Type type, string name)
        {
            if (s_Cache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    // Only methods with no parameter (or one bool for OnApplication messages) are
                    // found here, so a message declared with a parameter, such as
                    // OnTriggerEnter(Collider), is never called by this stub, while Unity calls it
                    // with its argument.
                    if (ps.Length == 0 || (ps.Length == 1 && ps[0].ParameterType == typeof(bool) && name.StartsWith("OnApplication")))
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null) break;
            }
            s_Cache[(type, name)] = found;
            return found;
        }

        // Calls the message if the type has it; a Start/Awake that returns IEnumerator runs as a coroutine.
        internal static void Send(MonoBehaviour target, string name, object arg = null)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m != null) Call(target, m, arg);
        }

        internal static void Call(MonoBehaviour target, MethodInfo m, object arg = null)
        {
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new object[] { arg ?? false } : null;
                object result = m.Invoke(target, args);
                if (result is IEnumerator routine && target.gameObject.activeInHierarchy) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }
    }

    // Invoke and InvokeRepeating: due on scaled time, called after the coroutines of the frame; they survive deactivation.
    internal static class Invokes
    {
        private sealed class Entry
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
            internal bool cancelled;
        }

        private static readonly List<Entry> s_All = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string method, float time, float rate)
        {
            s_All.Add(new Entry { owner = owner, method = method, due = Time.s_Time + time, rate = rate });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            foreach (Entry e in s_All)
            {
                if (e.owner == owner && (method == null || e.method == method)) e.cancelled = true;
            }
            s_All.RemoveAll(e => e.cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            foreach (Entry e in s_All)
            {
                if (!e.cancelled && e.owner == owner && (method == null || e.method == method)) return true;
            }
            return false;
        }

        internal static void Clear() { s_All.Clear(); }

        internal static void RunFrame()
        {
            List<Entry> due = s_All.Where(e => !e.cancelled && Time.s_Time + Time.Epsilon >= e.due).OrderBy(e => e.due).ToList();
            foreach (Entry e in due)
            {
                if (e.cancelled) continue;
                if (Object.IsNull(e.owner))
                {
                    e.cancelled = true;
                    continue;
                }
                // A rate of zero or less makes the entry fire once and then drop, so
                // InvokeRepeating with such a rate acts like Invoke here, whereas Unity rejects a
                // rate that small with an exception.
                if (e.rate > 0f) e.due += e.rate;
                else e.cancelled = true;
                MethodInfo m = Messages.Find(e.owner.GetType(), e.method);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                    continue;
                }
                Messages.Call(e.owner, m);
            }
            s_All.RemoveAll(e => e.cancelled || Object.IsNull(e.owner));
        }
    }
}
