/*
 * Moves a flying army unit in a straight line by handing each destination to its StraightMove
 * component, and starts the run animation scaled to the unit's current speed.
 */
using UnityEngine;

public class CharacterFly_Movement : Army_Movement
{
    /// <summary>
    /// When true, the unit turns toward a destination before moving, but only if that destination
    /// is more than 0.5 units away.
    /// </summary>
    [SerializeField] bool isRotate;
    StraightMove straightMove;

    protected override void Awake()
    {
        base.Awake();
        straightMove = GetComponent<StraightMove>();
    }

    /// <summary>
    /// Animation rate is SpeedMove / speedMoveMaster; for example, 3 / 2 plays the run cycle at
    /// 1.5x. When the StraightMove arrives it calls OnMoveTo(true).
    /// </summary>
    public override Vector3 MoveTo(Vector3 destination)
    {
        straightMove.speedMove = SpeedMove;
        army_Control.CallAnimation(stateRun, true, SpeedMove / speedMoveMaster);
        // Copies y into z, so the returned destination and the 0.5 distance check both use that z.
        destination.z = destination.y;
        if (isRotate && Vector3.Distance(transform.position, destination) > 0.5f)
        {
            RotateFollow(destination);
        }

        straightMove.Move(destination,()=>OnMoveTo(true));
        return destination;
    }

    public override void StopMove()
    {
        straightMove.StopMove();
    }
}
