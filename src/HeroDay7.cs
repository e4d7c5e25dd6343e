/*
 * Loops an idle Spine animation and, on tap, plays the touch animation once before going back to
 * idle.
 */
using UnityEngine;

public class HeroDay7 : MonoBehaviour
{
    private Spine.Unity.SkeletonAnimation skeletonAnimation;
    [SerializeField] [Spine.Unity.SpineAnimation] private string stateIdle;
    [SerializeField] [Spine.Unity.SpineAnimation] private string stateTouch;

    void Awake()
    {
        skeletonAnimation = GetComponent<Spine.Unity.SkeletonAnimation>();

    }
    void Start()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, stateIdle, true);
    }
    public void OnTab()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, stateTouch, false);
        // Idle is queued with a delay equal to the touch clip's length, so it starts when that
        // clip ends. stateTouch must exist in the skeleton data for FindAnimation.
        skeletonAnimation.AnimationState.AddAnimation(0, stateIdle, true, skeletonAnimation.Skeleton.Data.FindAnimation(stateTouch).Duration);
    }

}
