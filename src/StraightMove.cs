/*
 * Moves its object toward a target point at a fixed speed each frame, optionally facing the
 * direction of travel. It runs a callback once on arrival.
 */
using UnityEngine;
using System;

public class StraightMove : MonoBehaviour
{
    [SerializeField] public float speedMove = 1f;
    [SerializeField] bool lookAtHead = true;
    private Action onMoveTo;
    private Vector3 posTo = Vector3.zero;
    private bool isMove;

    /// <summary>
    /// Replaces any previous target and callback, so only the latest callback will run.
    /// </summary>
    public void Move(Vector3 posTo, Action onMoveTo)
    {
        this.onMoveTo = onMoveTo;
        this.posTo = posTo;
        isMove = true;
    }

    private void Update()
    {
        if (isMove)
        {
            if (transform.position != posTo)
            {
                // Each frame this moves at most speedMove × deltaTime toward the target. For
                // example, at speed 2 and 0.016 s per frame that is 0.032 units, and MoveTowards
                // lands exactly on the target at the end.
                var pos = Vector3.MoveTowards(transform.position, posTo, speedMove * Time.deltaTime);
                if (lookAtHead)
                {
                    gameObject.LookAt(pos);
                }

                transform.position = pos;
            }
            else
            {
                // Arrival is detected one frame after the final step; the callback runs, then
                // movement stops.
                if (onMoveTo != null) onMoveTo();
                isMove = false;
            }
        }
    }

    /// <summary>
    /// Stops without running the arrival callback.
    /// </summary>
    public void StopMove()
    {
        isMove = false;
    }
}
