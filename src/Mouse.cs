/*
 * Runs a tappable mouse that loops between hidden and shown. Start plays the hidden idle and
 * schedules Apear. Apear plays the appear animation followed by a shown idle and schedules
 * Disapear, which hides the mouse and schedules Apear again. The apear flag marks the window in
 * which a tap counts.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using System;

public class Mouse : InviromentBase
{
    [SerializeField] private SkeletonAnimation skeletonAnimation;
    [SerializeField, SpineAnimation] private string stateIdleDisapear;
    [SerializeField, SpineAnimation] private string stateApear;
    [SerializeField, SpineAnimation] private string stateIdleApear;
    [SerializeField, SpineAnimation] private string stateDisapear;
    [SerializeField, SpineAnimation] private string stateStun;

    string animationName;
    void CallAnimation(string animationName, bool loop)
    {
        skeletonAnimation.AnimationState.SetAnimation(0, animationName, loop);
        this.animationName = animationName;
    }

    void AddAnimation(string animationName, bool loop)
    {
        GetDuration(this.animationName);
        skeletonAnimation.AnimationState.AddAnimation(0, animationName, loop, 0);
    }

    public float GetDuration(string animationName)
    {
        return skeletonAnimation.Skeleton.Data.FindAnimation(animationName).Duration;
    }
    private void Start()
    {
        Action();
    }

    float timeInLand
    {
        get
        {
            // This uses the integer overload, so the result is 7, 8 or 9 seconds.
            return UnityEngine.Random.Range(7, 10);
        }
    }
    /// <summary>
    /// Both bounds are ints and the upper bound is exclusive, so the shown window is always 1
    /// second.
    /// </summary>
    float timeApear => UnityEngine.Random.Range(1, 2);
    bool apear;

    void Action()
    {
        CallAnimation(stateIdleDisapear, true);
        Invoke(nameof(Apear), timeInLand);
    }

    void Apear()
    {
        apear = true;
        CallAnimation(stateApear, false);
        AddAnimation(stateIdleApear, true);
        Invoke(nameof(Disapear), timeApear);
    }

    void Disapear()
    {
        apear = false;
        CallAnimation(stateDisapear, false);
        AddAnimation(stateIdleDisapear, true);
        Invoke(nameof(Apear), timeInLand);
    }

    void OnTab()
    {
        OnTabToObject();
        apear = false;
        CallAnimation(stateStun, false);
        AddAnimation(stateIdleDisapear, true);
        Invoke(nameof(Apear), timeInLand);
    }

    public void Tab()
    {
        // A shown mouse cancels its pending Disapear, so the stun sequence takes its place and
        // reschedules Apear, and then it awards coins.
        if (apear)
        {
            CancelInvoke(nameof(Disapear));
            OnTab();
            OnReceiveCoin();
        }
    }
}
