/*
 * Moves a homing projectile in two phases inside FixedUpdate. First it climbs along its local
 * right axis for timeUp seconds. Then it steers toward a target transform, and picks a collider
 * within 20 units if that target has been deactivated. While steering, z is recomputed from x so
 * the path follows a line from the launch point to the target. Close to the target it moves
 * straight in and then runs the callback. ChaseFollow must be called to start and resets speeds
 * and timers, so the component can be reused.
 */
using UnityEngine;

public class ChaseMove : MonoBehaviour
{
    [SerializeField] float speed = 1f;
    [SerializeField] float speedRotate = 1f;
    [SerializeField] float timeUp = 1f;
    Transform target = default;
    LayerMask layerMask;

    System.Action callBack;
    bool moveUp;
    float timeUpCurrent;
    float speedCurrent;
    float speedRotateCurrent;
    bool isMove;
    Vector3 p1 = Vector3.zero;

    public void ChaseFollow(Transform target, LayerMask layerMask, System.Action callBack)
    {
        this.callBack = callBack;
        this.target = target;
        this.layerMask = layerMask;
        // The launch point keeps its z in y, so p1 holds an (x, z) pair for the line used below;
        // target2 gets the same treatment.
        p1 = transform.position;
        p1.y = p1.z;
        speedRotateCurrent = speedRotate;
        timeUpCurrent = timeUp;
        speedCurrent = speed;
        // The climb phase translates along local right, so the facing set here decides which way
        // the projectile climbs.
        gameObject.LookAt(transform.position + Vector3.up);
        isMove = true;
        moveUp = true;
    }

    void FixedUpdate()
    {
        if (isMove)
        {
            if (moveUp)
            {
                // timeUpCurrent counts down by frame time; for example, timeUp 1 and speed 1 move
                // the projectile about 1 unit before homing starts.
                if (timeUpCurrent > 0)
                {
                    transform.Translate(Vector3.right * speedCurrent * Time.deltaTime);
                    timeUpCurrent -= Time.deltaTime;
                }
                else
                {
                    moveUp = false;
                }
            }
            else
            {
                if (target != null)
                {
                    // Retargeting only happens when the current target is inactive; a null target
                    // skips both movement branches and goes straight to the callback.
                    if (!target.gameObject.activeInHierarchy)
                    {
                        // OverlapCircle returns a single collider or null; with null, the inactive
                        // target is kept.
                        Collider2D opponents = Physics2D.OverlapCircle(transform.position, 20f, layerMask);
                        if (opponents != null) {
                            if(opponents.GetComponent<ICharacter_Body>() != null)
                            {
                                target = opponents.GetComponent<ICharacter_Body>().center;
                            }
                            else {
                                target = opponents.transform;
                            }
                        }
                    }
                }

                // Vector2 distances ignore z, so only x and y decide when the projectile is close
                // enough.
                if (target && Vector2.Distance(transform.position, target.position) > 0.5f)
                {
                    transform.Translate(Vector3.right * speedCurrent * Time.deltaTime);
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0f, 0f, StaticFunc.LookAt(transform.position, target.position)), speedRotateCurrent * Time.deltaTime);
                    // The turn rate grows every frame; once speedRotateCurrent times deltaTime
                    // reaches 1, the Lerp snaps directly to the heading toward the target.
                    speedRotateCurrent += Time.deltaTime;

                    Vector3 p2 = transform.position;
                    Vector3 target2 = target.position;
                    target2.y = target2.z;
                    // z is taken from StaticFunc.LineThroughtTwoPoints at the current x, using the
                    // launch pair p1 and the target pair target2.
                    p2.z = StaticFunc.LineThroughtTwoPoints(p2.x, p1, target2);
                    transform.position = p2;
                }
                else if (target && Vector2.Distance(transform.position, target.position) > 0.1f)
                {
                    gameObject.LookAt(target.transform.position);
                    Vector3 newP = Vector2.MoveTowards(transform.position, target.position, speedCurrent * Time.deltaTime);
                    newP.z = target.position.z;
                    transform.position = newP;
                }
                else
                {
                    // Under 0.1 units, or with no target, the callback runs and isMove is cleared,
                    // so FixedUpdate does nothing until ChaseFollow is called again.
                    if (callBack != null)
                    {
                        callBack();
                    }
                    isMove = false;
                }
            }
        }
    }
}
