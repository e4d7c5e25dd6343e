/*
 * Drives a flag's Spine skeleton on track 0 through init, awake, idle, die and win clips, each
 * switched with no blend. Start loops the init clip until Init plays awake once and queues looping
 * idle after it.
 */
using UnityEngine;
using Spine.Unity;

public class FlagMap1 : MonoBehaviour
{
    [SerializeField] SkeletonAnimation skeletonAnimation;
    [SerializeField][Spine.Unity.SpineAnimation]string stateInit;
    [Spine.Unity.SpineAnimation] [SerializeField] string stateAwake;
    [Spine.Unity.SpineAnimation] [SerializeField] string stateIdle;
    [Spine.Unity.SpineAnimation] [SerializeField] string stateDie;
    [Spine.Unity.SpineAnimation] [SerializeField] string stateWin;

    private void Start()
    {
        CallAnimation(stateInit, true);
    }

    public void Init()
    {
        CallAnimation(stateAwake, false);
        AddAnimation(stateIdle,true);
    }

    void CallAnimation(string animationName, bool loop)
    {
        skeletonAnimation.AnimationState.SetAnimation(0, animationName, loop).MixDuration = 0f;
    }
    void AddAnimation(string animationName, bool loop)
    {
        // With delay 0 the queued clip starts when the current one ends.
        skeletonAnimation.AnimationState.AddAnimation(0, animationName, loop,0f).MixDuration = 0f;
    }

    bool callDie;

    /// <summary>
    /// callDie makes the die clip play only on the first call.
    /// </summary>
    public void Die()
    {
        if(!callDie)
        {
            CallAnimation(stateDie, false);
            callDie = true;
        }
    }

    public void Win()
    {
        CallAnimation(stateWin, true);
    }
}
