// Stand-in for PolyNav's PolyNavAgent: the navigation polygons are scene data and missing, so every goal is reachable by a straight line, which the agent follows in its Update.
using System;
using UnityEngine;

public class PolyNavAgent : MonoBehaviour
{
    /// <summary>Arrival is reported within this distance of the goal.</summary>
    public float stoppingDistance = 0.1f;

    /// <summary>Read every frame, so a slow acts at once.</summary>
    public Func<float> MaxSpeed;

    /// <summary>Read every frame; false holds the agent in place (stun, freeze).</summary>
    public Func<bool> canMove;

    /// <summary>Told the corner the agent walks to, every frame it moves (for facing).</summary>
    public Action<Vector2> nextPos;

    /// <summary>The point the last path ends at (the goal: every point is reachable).</summary>
    public Vector2 endPoint;

    /// <summary>Length of the last path found, -1 when none was.</summary>
    public float distanceMove = -1;

    public bool hasPath { get; private set; }

    public float currentSpeed { get; private set; }

    bool moving;
    Action<bool> reachedCallback;

    /// <summary>
    /// Finds the path at once. When the agent already stands within stoppingDistance of the goal it
    /// does not move and does not call back (the caller finishes the move itself).
    /// </summary>
    public bool SetDestination(Vector2 goal, Action<bool> callback = null)
    {
        Vector2 position = transform.position;
        endPoint = goal;
        hasPath = true;
        distanceMove = (goal - position).magnitude;
        reachedCallback = callback;
        moving = distanceMove > stoppingDistance;
        if (!moving)
        {
            currentSpeed = 0;
        }
        return true;
    }

    /// <summary>Cancels the path; the pending callback is dropped, not called.</summary>
    public void Stop()
    {
        moving = false;
        hasPath = false;
        currentSpeed = 0;
        reachedCallback = null;
    }

    void Update()
    {
        if (!moving || !canMove())
        {
            currentSpeed = 0;
            return;
        }
        float speed = MaxSpeed();
        nextPos(endPoint);

        Vector2 position = transform.position;
        Vector2 toGoal = endPoint - position;
        float distance = toGoal.magnitude;
        float step = speed * Time.deltaTime;
        Vector2 next = distance <= step ? endPoint : position + toGoal / distance * step;
        transform.position = new Vector3(next.x, next.y, transform.position.z);
        currentSpeed = speed;

        if ((endPoint - next).magnitude <= stoppingDistance)
        {
            moving = false;
            currentSpeed = 0;
            Action<bool> callback = reachedCallback;
            reachedCallback = null;
            callback?.Invoke(true);
        }
    }
}
