/*
 * Walks one Spine-animated enemy between two points four units apart on x, using a StraightMove
 * component for the travel. Awake records the scene position as the out point, puts the enemy at
 * the in point and passes the speed to StraightMove. MoveOut and MoveIn each wait a random 1 to 2
 * seconds, turn the enemy to face the way it will go and play the looping move animation. When
 * StraightMove reports arrival, they switch to the looping idle animation.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class EnemyCallWave : MonoBehaviour
{
    [SerializeField] private SkeletonAnimation skeletonAnimation;
    [SerializeField, SpineAnimation] private string stateMove;
    [SerializeField, SpineAnimation] private string stateIdle;
    [SerializeField] private float speedMove;
    private Vector3 posOut;
    private Vector3 posIn;
    private StraightMove straightMove;

    private void Awake()
    {
        straightMove = GetComponent<StraightMove>();
        straightMove.speedMove = speedMove;
        posOut = transform.position;
        // For example, a scene position of (1,2,0) gives an in point of (5,2,0), and the enemy
        // waits there until MoveOut.
        posIn = posOut + new Vector3(4, 0, 0);
        transform.position = posIn;
    }

    public void MoveOut()
    {
        Invoke(nameof(MoveOutDelay), Random.Range(1f, 2f));
    }

    void MoveOutDelay()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
        skeletonAnimation.AnimationState.SetAnimation(0, stateMove, true);
        straightMove.Move(posOut, () =>
        {
            skeletonAnimation.AnimationState.SetAnimation(0, stateIdle, true);
        });
    }

    public void MoveIn()
    {
        Invoke(nameof(MoveInDelay), Random.Range(1f, 2f));
    }

    void MoveInDelay()
    {
        transform.rotation = Quaternion.Euler(0, 180, 0);
        skeletonAnimation.AnimationState.SetAnimation(0, stateMove, true);
        straightMove.Move(posIn, () =>
        {
            skeletonAnimation.AnimationState.SetAnimation(0, stateIdle, true);
        });
    }
}
