/*
 * Moves a soldier along a PolyNavAgent path and switches between run and idle animations. MoveTo
 * reassigns the agent's speed, move-permission and facing delegates on every call. Arrival is
 * reported through OnMoveTo, which plays idle and calls the callback stored by SetOnMoveTo.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;

public class Army_Movement : MonoBehaviour
{
    [SerializeField, SpineAnimation] protected string stateIdle;

    [SerializeField, SpineAnimation] protected string stateRun;

    protected PolyNavAgent nav;
    virtual protected float SpeedMove => army_Control.armyData.speedMove * army_Control.ratioSlow;
    protected Army_Control army_Control;

    protected float speedMoveMaster => army_Control.speedMoveMaster;
    virtual protected void Awake()
    {
        nav = GetComponent<PolyNavAgent>();
        army_Control = GetComponent<Army_Control>();
    }

    virtual protected void Start()
    {
    }

    System.Action<bool> onMoveTo;

    bool canMove => army_Control.canMove;

    public void SetOnMoveTo(System.Action<bool> onMoveTo)
    {
        this.onMoveTo = onMoveTo;
    }


    virtual public void StopMove()
    {
        nav.Stop();
    }

    virtual public Vector3 MoveTo(Vector3 destination)
    {
        // These delegates read values live, so a later slow or stun changes speed or halts
        // movement mid-path.
        nav.MaxSpeed = () => SpeedMove;
        nav.canMove = () => canMove;
        nav.nextPos = RotateFollow;
        if (nav.currentSpeed == 0)
        {
            // Run starts only from standstill, scaled by current versus level speed: speedMove 2
            // with ratioSlow 0.5 gives SpeedMove 1 and a timescale of 0.5.
            army_Control.CallAnimation(stateRun, true, SpeedMove / speedMoveMaster);
        }
        nav.SetDestination(destination, OnMoveTo);
        destination = nav.endPoint;
        // Copies y into z before the distance test and the return; if already within
        // stoppingDistance, arrival is reported immediately.
        destination.z = destination.y;
        if (Vector3.Distance(transform.position, destination) <= nav.stoppingDistance)
        {
            OnMoveTo(nav.hasPath);
        }
        return destination;
    }

    virtual protected void RotateFollow(Vector2 posTarget)
    {
        army_Control.RotateFollow(posTarget);
    }

    protected void OnMoveTo(bool a)
    {
        army_Control.CallAnimation(stateIdle, true, 1);
        onMoveTo?.Invoke(a);
    }
}
