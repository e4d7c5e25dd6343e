/*
 * Runs a tappable sheep that changes to a random idle animation every 2 to 4 seconds. Each tap
 * plays the tap animation followed by the current idle and raises a counter. A tap after four
 * counted ones stops the idle loop, awards coins and hides the sheep. Update clears the count
 * after 2 seconds without a counted tap, so the taps must come quickly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;
using System;

public class Sheep : InviromentBase
{
    [SerializeField] private SkeletonAnimation skeletonAnimation;
    [SerializeField, SpineAnimation] private string stateTab;
    [SerializeField, SpineAnimation] private string[] stateIdles;
    string animationName;
    string stateIdle;
    Coroutine idleAction;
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

    void Action()
    {
        idleAction = StartCoroutine(IEIdleAction());
    }

    IEnumerator IEIdleAction()
    {
        while (true)
        {
            stateIdle = stateIdles[UnityEngine.Random.Range(0, stateIdles.Length)];
            CallAnimation(stateIdle, true);
            // This uses the integer overload, so the wait is 2, 3 or 4 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(2, 5));
        }
    }

    int countTab;
    float t;
    public void Tab()
    {
        // For example, taps at 0, 0.5, 1 and 1.5 s bring countTab to 4, and a fifth tap before 3.5
        // s pays out. A 2 s gap between taps resets the count to 0.
        if (countTab != 4)
        {
            OnTabToObject();
            countTab++;
            t = 0;
            CallAnimation(stateTab, false);
            AddAnimation(stateIdle, true);
        }
        else
        {
            StopCoroutine(idleAction);
            OnReceiveCoin();
            gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (t < 2)
        {
            t += Time.deltaTime;
        }
        else
        {
            countTab = 0;
            t = 0;
        }
    }
}
