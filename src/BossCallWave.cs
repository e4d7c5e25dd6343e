/*
 * Plays a boss's Spine animations, moves it and plays its sounds during a scripted sequence. Start
 * subscribes to the skeleton's animation Start and Event callbacks. Starting the call-wave
 * animation plays a sound, and keyframe events shake the camera, play run and breath sounds, and
 * call flagMap1.Die. Action1 and Action2 loop a run animation and slide the object to p1 or p2
 * through MoveTo, which keeps one movement coroutine at a time. Their callbacks run on arrival.
 * Scare and CallWave queue one-shot animations on track 0 that end in a looping idle.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using UnityEngine;
public class BossCallWave : MonoBehaviour
{
    Coroutine moveTo;
    [SerializeField]
    SkeletonAnimation skeletonAnimation;
    [SerializeField]
    [SpineAnimation]
    private string stateRunOut;
    [SerializeField]
    [SpineAnimation]
    private string stateRunIn;
    [SerializeField]
    [SpineAnimation]
    private string stateAttack;
    [SerializeField]
    [SpineAnimation]
    private string stateIdle;
    [SerializeField]
    [SpineAnimation]
    private string stateCallWave;
    [SerializeField]
    [SpineAnimation]
    private string stateScare;
    [SerializeField]
    [SpineEvent]
    private string eventRun1;
    [SerializeField]
    [SpineEvent]
    private string eventRun2;
    [SerializeField]
    [SpineEvent]
    private string eventBreath;
    [SerializeField]
    [SpineEvent]
    private string eventCall;
    [SerializeField]
    FlagMap1 flagMap1;
    /// <summary>
    /// Number of breath events to skip before the breath sound plays again; 0 means the next breath
    /// event plays it.
    /// </summary>
    private int countBreath = 0;

    [SerializeField]
    Transform p1;
    [SerializeField]
    Transform p2;
    private void Start()
    {
        skeletonAnimation.AnimationState.Event += AnimationState_Event;
        skeletonAnimation.AnimationState.Start += AnimationState_Start;
    }
    private void AnimationState_Start(TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateCallWave)
        {
            AudioManager.PlaySoundStatic("BossCallWave_CallWave");
        }
    }
    private void AnimationState_Event(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventRun1)
        {
            mainCamera.Camera_Sub.Instance.Vibrate(0.3f);
            AudioManager.PlaySoundStatic("BossCallWave_Run1");
        }
        if (e.Data.Name == eventRun2)
        {
            mainCamera.Camera_Sub.Instance.Vibrate(0.3f);
            AudioManager.PlaySoundStatic("BossCallWave_Run2");
        }
        if (e.Data.Name == eventBreath)
        {
            if (countBreath == 0)
            {
                AudioManager.PlaySoundStatic("BossCallWave_Breath");
                // The integer Random.Range excludes its upper bound, so 3 to 5 later breath events
                // are skipped, e.g. 4 means the sound plays again on the fifth breath event.
                countBreath = UnityEngine.Random.Range(3, 6);
            }
            else
            {
                countBreath--;
            }
        }
        if (e.Data.Name == eventCall)
        {
            flagMap1.Die();
            // The call keyframe shakes harder than the run steps (1 versus 0.3).
            mainCamera.Camera_Sub.Instance.Vibrate(1f);
        }
    }
    public void Action1(Action onComplete)
    {
        AudioManager.PlaySoundStatic("BossCallWave_Apear");
        skeletonAnimation.AnimationState.SetAnimation(0, stateRunOut, true);
        // On arrival the caller's callback runs first, then the attack plays once and idle loops
        // after it ends (AddAnimation delay 0).
        MoveTo(p1, 0.4f, () => {
            if (onComplete != null)
                onComplete();
            skeletonAnimation.AnimationState.SetAnimation(0, stateAttack, false);
            skeletonAnimation.AnimationState.AddAnimation(0, stateIdle, true, 0);
            AudioManager.PlaySoundStatic("BossCallWave_AttackTrap");
        });
    }
    public void Action2(Action onComplete)
    {
        AudioManager.PlaySoundStatic("BossCallWave_RunIn");
        skeletonAnimation.AnimationState.SetAnimation(0, stateRunIn, true);
        MoveTo(p2, 0.8f, () => {
            if (onComplete != null)
                onComplete();
        });
    }
    public void Scare()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, stateScare, false);
        skeletonAnimation.AnimationState.AddAnimation(0, stateCallWave, false, 0);
        skeletonAnimation.AnimationState.AddAnimation(0, stateIdle, true, 0);
    }
    public void CallWave()
    {
        skeletonAnimation.AnimationState.SetAnimation(0, stateCallWave, false);
        skeletonAnimation.AnimationState.AddAnimation(0, stateIdle, true, 0);
    }
    void MoveTo(Transform p,float speed,Action onMoveTo)
    {
        // Stopping the running movement keeps two coroutines from fighting over
        // transform.position; the stopped move's callback never fires.
        if(moveTo!=null)
        {
            StopCoroutine(moveTo);
        }
        moveTo = StartCoroutine(MoveToControl(p, speed, onMoveTo));
    }
    IEnumerator MoveToControl(Transform p,float speed,Action onMoveTo)
    {
        // speed is in units per second on unscaled time, so the boss keeps moving while game time
        // is paused or scaled. p.position is read every frame, so a moving target is followed, and
        // MoveTowards lands exactly on it, ending the loop.
        while (transform.position!=p.position)
        {
            transform.position=Vector3.MoveTowards(transform.position,p.position,speed*Time.unscaledDeltaTime);
            yield return null;
        }
        if (onMoveTo != null)
            onMoveTo();
    }
}
