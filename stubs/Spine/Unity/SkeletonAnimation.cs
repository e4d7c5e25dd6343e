// Stand-in for Spine.Unity's SkeletonAnimation: a SkeletonRenderer whose AnimationState advances in Update by Time.deltaTime times timeScale.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : SkeletonRenderer
    {
        public float timeScale = 1;

        public Spine.AnimationState AnimationState => State;

        void Update()
        {
            // Nothing plays before the state is first used.
            if (IsInitialized)
            {
                State.Update(Time.deltaTime * timeScale);
            }
        }
    }
}
