using System;
using UnityEngine;

/// <summary>
/// Keeps an effect on a target at an offset for duration seconds or until keepFollowing returns
/// false, then hides the effect so it goes back to its pool.
/// </summary>
public class EffectFollow : MonoBehaviour
{
    private Transform target;
    private Vector3 offset;
    private float timeLeft;
    private Func<bool> keepFollowing;
    private bool follow;

    public void FollowTarget(Transform target, Vector3 offset, float duration, Func<bool> keepFollowing)
    {
        this.target = target;
        this.offset = offset;
        this.timeLeft = duration;
        this.keepFollowing = keepFollowing;
        follow = true;

        transform.position = target.position + offset;
    }

    private void LateUpdate()
    {
        if (!follow)
        {
            return;
        }

        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0 || !keepFollowing())
        {
            follow = false;
            gameObject.SetActive(false);
            return;
        }

        transform.position = target.position + offset;
    }
}
