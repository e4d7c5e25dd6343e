/*
 * Wraps a Spine SkeletonAnimation so characters can play, queue and interrupt animations on track
 * 0, tint the skeleton or renderer, swap skins and subscribe to animation events. Awake caches
 * each animation's duration by name. AddAnimation uses that cache to delay a queued clip until the
 * current one ends. ForceAnimation combines CallAnimation and AddAnimation to play a clip before
 * resuming the previous one.
 */
using Spine.Unity;
using Spine;
using System.Collections.Generic;
using UnityEngine;


public class Character_Animation : MonoBehaviour
{
    [SerializeField] protected SkeletonAnimation skeletonAnimation;
    protected Dictionary<string, float> dicDuration = new Dictionary<string, float>();
    Renderer ren;
    string animationCurrent;
    void Awake()
    {
        // Reads the skeleton in Awake, so skeletonAnimation must be assigned in the editor.
        List<Spine.Animation> listAnimation = new List<Spine.Animation>(skeletonAnimation.Skeleton.Data.Animations);
        for (int i = 0; i < listAnimation.Count; i++)
        {
            dicDuration.Add(listAnimation[i].Name, listAnimation[i].Duration);
        }
        ren = skeletonAnimation.GetComponent<Renderer>();
    }

    void Start()
    {
    }

    public float speedAnimation
    {
        set
        {
            if (skeletonAnimation)
            {
                // Scales the whole state; the per-entry TimeScale set in CallAnimation multiplies
                // with it.
                skeletonAnimation.AnimationState.TimeScale = value;
            }
        }
    }

    public Color mainColor
    {
        set
        {
            skeletonAnimation.Skeleton.SetColor(value);
        }
    }
    public Color color
    {
        set
        {
            if (ren != null)
            {
                // A property block sets this renderer's _CustomColor without editing the shared
                // material.
                MaterialPropertyBlock block = new MaterialPropertyBlock();
                block.SetColor("_CustomColor", value);
                ren.SetPropertyBlock(block);
            }
        }
    }

    public void SetSlotColor(string slotName, Color c)
    {
        skeletonAnimation.Skeleton.FindSlot(slotName).SetColor(c);
    }

    public string AnimationCurrent => animationCurrent;
    public void ClearAnimation()
    {
        skeletonAnimation.AnimationState.ClearTracks();
    }

    bool ExistAnimation(string animationName)
    {
        return skeletonAnimation.Skeleton.Data.FindAnimation(animationName) != null;
    }

    /// <summary>
    /// Reads the component's timeScale, not the state TimeScale that speedAnimation sets.
    /// </summary>
    internal float timeScaleAnimation => skeletonAnimation.timeScale;

    /// <summary>
    /// Names absent from the skeleton are ignored, and animationCurrent keeps its old value.
    /// </summary>
    public void CallAnimation(string animationName, bool loop, float timeScale = 1, bool mix = true)
    {
        if (skeletonAnimation && ExistAnimation(animationName))
        {
            animationCurrent = animationName;
            TrackEntry trackEntry = skeletonAnimation.AnimationState.SetAnimation(0, animationName, loop);
            trackEntry.TimeScale = timeScale;
            if (!mix)
            {
                trackEntry.MixTime = 0;
            }
        }
    }

    public void AddAnimation(string animationName, bool loop, float timeScale, bool mix)
    {
        if (skeletonAnimation && ExistAnimation(animationName))
        {
            // The delay is the current clip's cached duration: a 0.8 second clip queues the new
            // one 0.8 seconds after that entry starts; GetDuration throws for names not in the
            // cache.
            float delay = (GetDuration(AnimationCurrent));
            TrackEntry trackEntry = skeletonAnimation.AnimationState.AddAnimation(0, animationName, loop, delay);
            trackEntry.TimeScale = timeScale;
            if (!mix)
            {
                trackEntry.MixDuration = 0;
            }
            animationCurrent = animationName;
        }
    }

    public void ForceAnimation(string animationName, bool loop, float timeScale = 1)
    {
        if (skeletonAnimation && ExistAnimation(animationName))
        {
            // Reads the playing entry of track 0 before replacing it, so track 0 must already hold
            // an animation.
            bool oldLoop = skeletonAnimation.AnimationState.GetCurrent(0).Loop;
            string oldCurrent = skeletonAnimation.AnimationState.GetCurrent(0).Animation.Name;
            float oldTimeScale = skeletonAnimation.AnimationState.GetCurrent(0).TimeScale;
            // The forced clip plays at scale 1, then the old clip resumes with its own loop and
            // scale.
            CallAnimation(animationName, loop, 1, true);

            AddAnimation(oldCurrent, oldLoop, oldTimeScale, true);
        }
    }

    public float GetDuration(string animationName)
    {
        return dicDuration[animationName];
    }

    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
    {
        // Each call adds one more handler to the state's event.
        skeletonAnimation.AnimationState.Event += onEvent;
    }

    public void AddEventComplete(Spine.AnimationState.TrackEntryDelegate onEvent)
    {
        skeletonAnimation.AnimationState.Complete += onEvent;
    }

    public void AddEventStart(Spine.AnimationState.TrackEntryDelegate onEvent)
    {
        skeletonAnimation.AnimationState.Start += onEvent;
    }

    public void SetSkill(string skinName)
    {
        skeletonAnimation.Skeleton.SetSkin(skinName);
    }
}
