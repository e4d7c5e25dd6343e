/*
 * Spins a wheel to a target angle in three coroutine phases: it speeds up to maxJump degrees per
 * frame, spins at full speed for at least timeDelay, then slows down to stop on the target.
 * IsRotate blocks new spins until the current one ends, and onRotate and onComplete report
 * progress.
 */
using System;
using System.Collections;
using UnityEngine;

public class LuckySpin : MonoBehaviour
{
    public enum Side
    {
        left,
        right
    }
    [SerializeField] private Transform spine;

    public Action onComplete;
    public Action<float> onRotate;
    [SerializeField] private Side side;
    [SerializeField] private float maxJump = 20;
    [SerializeField] private float timeDelay = 5;
    [HideInInspector] public bool IsRotate;

    float deltaTime
    {
        get
        {
            // A fixed step is used instead of frame time, so how long a spin takes depends on the
            // frame count, not on seconds.
            return 0.05f;
        }
    }

    public void SetAngle(Transform transTarget)
    {
        Vector3 from = spine.transform.position;
        Vector3 to = transTarget.position;
        to.z = from.z;
        float angle = Vector3.Angle(to - from, Vector3.up);
        // Vector3.Angle has no sign, so a target to the right gets a negative angle.
        if (transTarget.position.x > spine.transform.position.x)
        {
            angle = -angle;
        }
        SetAngle(angle);
    }

    public void SetAngle(float endAngle)
    {
        if(!IsRotate)
        {
            IsRotate = true;
            StartCoroutine(RotateControl(endAngle));
        }
    }

    IEnumerator RotateControl(float endAngle)
    {
        int direct = side == Side.left ? 1 : -1;
        float jump = 0;
        while (jump < maxJump)
        {
            jump += maxJump / 2 * deltaTime;
            Vector3 euler = spine.eulerAngles;
            euler.z += jump * direct;
            spine.eulerAngles = euler;
            if (onRotate != null)
                onRotate(euler.z);
            yield return null;
        }

        jump = maxJump;
        // This is the distance covered while slowing down by deltaTime per frame. With maxJump 20
        // it is (400 - 1) / 0.1 = 3990 degrees, so the full-speed phase stops that far short of
        // endAngle and the slowdown ends on it.
        float distance = (jump * jump - jump * deltaTime) / (2 * deltaTime);
        float time = 0;
        float targetAngle = endAngle - distance * direct;
        while (time < timeDelay || Mathf.Abs(spine.eulerAngles.z - targetAngle) % 360 > jump)
        {
            Vector3 euler = spine.eulerAngles;
            euler.z += jump * direct;
            spine.eulerAngles = euler;
            time += deltaTime;
            if (onRotate != null)
                onRotate(euler.z);
            yield return null;
        }
        spine.eulerAngles = new Vector3(0,0,targetAngle);

        while (jump > 0)
        {
            jump -= deltaTime;
            Vector3 euler = spine.eulerAngles;
            euler.z += jump * direct;
            spine.eulerAngles = euler;
            if (onRotate != null)
                onRotate(euler.z);
            yield return null;
        }
        spine.eulerAngles = new Vector3(0, 0, endAngle);

        IsRotate = false;
        if (onRotate != null)
            onRotate(endAngle);
        if (onComplete != null)
            onComplete();
    }
}
