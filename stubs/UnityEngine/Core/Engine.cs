// Stand-in only (no Unity counterpart): the frame loop that the example and the tests drive — Engine.Tick runs Start, FixedUpdate, Update, coroutines, Invokes, LateUpdate, end-of-frame yields, then destroys and scene loads; Reset and Restart start afresh.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, double>> s_PendingDestroys = new List<KeyValuePair<Object, double>>();
        private static double s_FixedAccumulator;
        private static bool s_InTick;

        internal static bool InEndOfFrame { get; private set; }

        // Raised at the end of Reset: other stand-ins clear their own static state.
        public static event Action OnReset;

        // Where Debug.Log and friends write; Console.Out by default.
        public static Action<string> LogHandler = line => Console.Out.WriteLine(line);

        // The name of the active scene.
        public static string ActiveScene => SceneManager.GetActiveScene().name;

        // Names the scene the program starts in (no object is destroyed, no event raised).
        public static void StartScene(string name) { SceneManager.SetActive(name); }

        // Runs one frame of `seconds` unscaled time.
        public static void Tick(float seconds = 1f / 60f)
        {
            if (s_InTick) throw new InvalidOperationException("Engine.Tick called from inside a frame");
            s_InTick = true;
            try
            {
                Time.frameCount++;
                Time.unscaledDeltaTime = seconds;
                float dt = seconds * Time.timeScale;
                Time.deltaTime = dt;
                Time.s_UnscaledTime += seconds;
                Time.s_Time += dt;

                foreach (MonoBehaviour b in s_Behaviours.ToArray())
                {
                    if (b.m_Destroyed || b.m_Started || !b.m_IsOn) continue;
                    b.m_Started = true;
                    Messages.Send(b, "Start");
                }

                // Fixed steps of fixedDeltaTime scaled seconds, as many as the frame's scaled time holds.
                s_FixedAccumulator += dt;
                while (Time.fixedDeltaTime > 0f && s_FixedAccumulator >= Time.fixedDeltaTime - 1e-6)
                {
                    s_FixedAccumulator -= Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    SendToStarted("FixedUpdate");
                }
                Time.deltaTime = dt;

                SendToStarted("Update");
                Coroutines.RunFrame();
                Invokes.RunFrame();
                SendToStarted("LateUpdate");

                InEndOfFrame = true;
                Coroutines.RunEndOfFrame();
                InEndOfFrame = false;

                SceneManager.AdvanceAsync();
                ProcessDestroys();
                SceneManager.ProcessPendingLoad();
                Input.EndFrame();
                s_Behaviours.RemoveAll(b => b.m_Destroyed);
                GameObject.Compact();
            }
            finally
            {
                s_InTick = false;
                InEndOfFrame = false;
            }
        }

        // Ticks until `seconds` of unscaled time have passed.
        public static void Run(float seconds, float step = 1f / 60f)
        {
            double left = seconds;
            while (left > 1e-6)
            {
                float s = (float)Math.Min(step, left);
                Tick(s);
                left -= s;
            }
        }

        // Ticks until cond() holds (checked before the first tick and after each), at most maxSeconds of unscaled time.
        public static bool RunUntil(Func<bool> cond, float maxSeconds = 60f, float step = 1f / 60f)
        {
            if (cond()) return true;
            double elapsed = 0;
            while (elapsed < maxSeconds - 1e-6)
            {
                Tick(step);
                elapsed += step;
                if (cond()) return true;
            }
            return false;
        }

        // Destroys every object (OnDisable/OnDestroy run) and clears time, scene, PlayerPrefs (in memory), Resources, Random seed and the engine's state.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.AllRaw.ToArray())
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null) DestroyGameObject(go);
            }
            foreach (GameObject go in GameObject.AllRaw) go.m_Destroyed = true;
            GameObject.ClearAll();
            s_Behaviours.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            s_PendingDestroys.Clear();
            s_FixedAccumulator = 0;
            InEndOfFrame = false;
            Time.Reset();
            PlayerPrefs.ResetState();
            Resources.ResetState();
            SceneManager.ResetState();
            Application.ResetState();
            Random.InitState(0);
            OnReset?.Invoke();
        }

        // A new start of the program: as Reset, but PlayerPrefs are read again from Application.persistentDataPath on first use.
        public static void Restart()
        {
            Reset();
            PlayerPrefs.ResetState(true);
        }

        private static void SendToStarted(string message)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_Started || !b.m_IsOn) continue;
                Messages.Send(b, message);
            }
        }

        // Sends OnApplicationFocus(focus) and OnApplicationPause(!focus) to the active behaviours (as when the app leaves or regains the screen).
        public static void SetFocus(bool focus)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_IsOn) continue;
                Messages.Send(b, "OnApplicationFocus", focus);
                if (!b.m_Destroyed && b.m_IsOn) Messages.Send(b, "OnApplicationPause", !focus);
            }
        }

        internal static void Register(MonoBehaviour b) { s_Behaviours.Add(b); }

        // Brings a behaviour's messages in line with its state: Awake on first activation, then OnEnable/OnDisable.
        internal static void Sync(MonoBehaviour b)
        {
            if (b.m_Destroyed) return;
            GameObject go = b.m_GameObject;
            if (go.m_ActiveInHierarchy && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Messages.Send(b, "Awake");
                if (b.m_Destroyed) return;
            }
            bool on = go.m_ActiveInHierarchy && b.m_Enabled && b.m_Awoken;
            if (on && !b.m_IsOn)
            {
                b.m_IsOn = true;
                Messages.Send(b, "OnEnable");
            }
            else if (!on && b.m_IsOn)
            {
                b.m_IsOn = false;
                Messages.Send(b, "OnDisable");
            }
        }

        // Recomputes activeInHierarchy below `root` and sends the messages of each change (a deactivated object's coroutines stop).
        internal static void RefreshActive(GameObject root)
        {
            if (Object.IsNull(root)) return;
            List<GameObject> changed = new List<GameObject>();
            CollectChanged(root, changed);
            foreach (GameObject go in changed)
            {
                if (go.m_Destroyed) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                    Sync(mb);
                    if (!go.m_ActiveInHierarchy) mb.StopAllCoroutines();
                }
            }
        }

        private static void CollectChanged(GameObject go, List<GameObject> changed)
        {
            bool active = go.ComputeActive();
            if (active == go.m_ActiveInHierarchy) return;
            go.m_ActiveInHierarchy = active;
            changed.Add(go);
            foreach (Transform child in go.m_Transform.m_Children) CollectChanged(child.m_GameObject, changed);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (Object.IsNull(obj)) return;
            s_PendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + Math.Max(0f, t)));
        }

        // Destroys what is due; what OnDisable/OnDestroy destroy in turn goes too, within a few rounds.
        private static void ProcessDestroys()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<Object> due = new List<Object>();
                s_PendingDestroys.RemoveAll(p =>
                {
                    if (p.Value > Time.s_Time + Time.Epsilon && !Object.IsNull(p.Key)) return false;
                    due.Add(p.Key);
                    return true;
                });
                if (due.Count == 0) return;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component c:
                    DestroyComponent(c);
                    break;
                default:
                    obj.m_Destroyed = true;
                    break;
            }
        }

        // OnDisable on every enabled behaviour of the tree, then OnDestroy on every awoken one, then the tree is gone.
        internal static void DestroyGameObject(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            CollectTree(root, tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.m_Destroyed && mb.m_IsOn)
                    {
                        mb.m_IsOn = false;
                        Messages.Send(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.m_Destroyed && mb.m_Awoken) Messages.Send(mb, "OnDestroy");
                }
            }
            root.m_Transform.SetParentRaw(null);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.m_Components)
                {
                    if (c is MonoBehaviour mb) Forget(mb);
                    c.m_Destroyed = true;
                }
                go.m_Destroyed = true;
                go.m_ActiveInHierarchy = false;
            }
        }

        private static void CollectTree(GameObject go, List<GameObject> tree)
        {
            if (go.m_Destroyed) return;
            tree.Add(go);
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) CollectTree(child.m_GameObject, tree);
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.m_IsOn)
                {
                    mb.m_IsOn = false;
                    Messages.Send(mb, "OnDisable");
                }
                if (mb.m_Awoken && !mb.m_Destroyed) Messages.Send(mb, "OnDestroy");
                Forget(mb);
            }
            c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
        }

        private static void Forget(MonoBehaviour mb)
        {
            mb.StopAllCoroutines();
            Invokes.Cancel(mb, null);
        }
    }
}
