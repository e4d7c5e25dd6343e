// Stand-in for Unity's AsyncOperation: the progress of a scene loaded by SceneManager.LoadSceneAsync; a coroutine may yield it to wait until it is done.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal string m_Scene;
        internal int m_Steps;

        public bool allowSceneActivation { get; set; } = true;
        public float progress { get; internal set; }
        public bool isDone { get; private set; }

        internal void Complete()
        {
            progress = 1f;
            isDone = true;
        }
    }
}
