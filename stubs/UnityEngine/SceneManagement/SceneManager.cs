// Stand-in for Unity's SceneManager, Scene and LoadSceneMode: the active scene by name; loading one destroys every object not kept by DontDestroyOnLoad and raises sceneLoaded (scene content itself is not written).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
    }

    public struct Scene
    {
        internal string m_Name;
        internal int m_Handle;

        public string name => m_Name;
        public int handle => m_Handle;
        public bool isLoaded => m_Handle != 0;

        public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }
        public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }
        public override bool Equals(object other) { return other is Scene s && s.m_Handle == m_Handle; }
        public override int GetHashCode() { return m_Handle; }
    }

    public static class SceneManager
    {
        private const string FirstScene = "Main";

        private static int s_NextHandle = 1;
        private static Scene s_Active = new Scene { m_Name = FirstScene, m_Handle = s_NextHandle };
        private static string s_Pending;
        private static readonly List<AsyncOperation> s_Async = new List<AsyncOperation>();

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return s_Active; }

        // Takes effect at the end of the current frame (or of the next Engine.Tick), as in Unity.
        public static void LoadScene(string sceneName) { s_Pending = sceneName; }

        // Progress rises over a few frames to 0.9 and stays there while allowSceneActivation is false; then the scene loads (progress 1, isDone).
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { m_Scene = sceneName };
            s_Async.Add(op);
            return op;
        }

        internal static void SetActive(string name) { s_Active = new Scene { m_Name = name, m_Handle = ++s_NextHandle }; }

        // Engine.Tick, at the end of a frame.
        internal static void AdvanceAsync()
        {
            foreach (AsyncOperation op in s_Async.ToArray())
            {
                if (op.m_Steps < 3)
                {
                    op.m_Steps++;
                    op.progress = op.m_Steps == 3 ? 0.9f : op.m_Steps * 0.3f;
                }
                else if (op.allowSceneActivation)
                {
                    s_Async.Remove(op);
                    Load(op.m_Scene);
                    op.Complete();
                }
            }
        }

        internal static void ProcessPendingLoad()
        {
            if (s_Pending == null) return;
            string name = s_Pending;
            s_Pending = null;
            Load(name);
        }

        private static void Load(string name)
        {
            foreach (GameObject go in new List<GameObject>(GameObject.AllLive))
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad) Engine.DestroyGameObject(go);
            }
            SetActive(name);
            sceneLoaded?.Invoke(s_Active, LoadSceneMode.Single);
        }

        internal static void ResetState()
        {
            s_Active = new Scene { m_Name = FirstScene, m_Handle = ++s_NextHandle };
            s_Pending = null;
            s_Async.Clear();
            sceneLoaded = null;
        }
    }
}
