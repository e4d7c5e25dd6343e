/*
 * Plays the gift box's Spine animations on track 0 for three board events: closing after an ad,
 * opening, or opening and then idling while a video offer stands.
 */
using UnityEngine;
using Spine.Unity;

public class GiftBoxAnimation : MonoBehaviour {
    [SerializeField] SkeletonAnimation skeletonAnimation;
    [SerializeField] [SpineAnimation] string stateOpen;
    [SpineAnimation][SerializeField] string stateOpenAds;
    [SerializeField][SpineAnimation] string stateIdleAds;
    [SerializeField][SpineAnimation] string stateCloseAds;

    public enum EventGiftBox {
        noAds,
        hasAds,
        adsClose
    }

    public void ForceEvent(EventGiftBox eventGiftBox) {
        if(eventGiftBox == EventGiftBox.adsClose) {
            skeletonAnimation.AnimationState.SetAnimation(0, stateCloseAds, false);
        }
        else {
            skeletonAnimation.AnimationState.SetAnimation(0, stateOpen, false);
            if(eventGiftBox == EventGiftBox.hasAds) {
                // Each queued clip uses the previous clip's duration as its delay, so the ad
                // opening follows the plain opening and the idle loop follows the ad opening.
                skeletonAnimation.AnimationState.AddAnimation(0, stateOpenAds, false, GetDuration(stateOpen));
                skeletonAnimation.AnimationState.AddAnimation(0, stateIdleAds, true, GetDuration(stateOpenAds));
            }
        }
    }

    /// <summary>
    /// The name must exist in the skeleton data for this lookup to return a duration.
    /// </summary>
    public float GetDuration(string animationName) {
        return skeletonAnimation.Skeleton.Data.FindAnimation(animationName).Duration;
    }
}
