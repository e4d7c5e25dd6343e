/*
 * Flies the object along a ballistic arc to a target point in fixed time steps, on a fake ground
 * plane. Height follows launch angle and gravity; ground travel is split by the direction angle,
 * and its perpendicular part is added to y, scaled by scalePlane. Move solves for launch speed v0
 * and flight time tEnd, then after the delay CallFire lets FixedUpdate advance t until tEnd and
 * run the callback. z is interpolated along x between start and target depth. With a Transform
 * target, each step's start is recomputed as target minus offset, so the arc moves with the
 * target.
 */
using System;
using UnityEngine;

public class ParabolMove : MonoBehaviour
{
    [SerializeField]
    private float angle = 70;
    [SerializeField]
    private float gravityScale = 1;
    [SerializeField]
    private float scalePlane=0.7f;
    [SerializeField]
    private bool isRotate;
    [SerializeField]
    private float timeScale=1;


    Vector3 posTarget=Vector3.zero;
    Action OnMoveSuccess;
    Transform target;
    #region internal value
    private float cosP;
    private float sinP;
    private float sinA;
    private float cosA;
    private float v0 ;
    Vector3 pos0;
    /// <summary>
    /// if target assigned then calc move position of this object similar position of target.
    /// </summary>
    Vector3 offset;
    float tEnd;
    float t;
    bool isMove;
    float g
    {
        get
        {
            return gravityScale*9.8f;
        }
    }
    #endregion

    private void Awake()
    {
        sinA = Mathf.Sin(angle * Mathf.PI / 180);
        cosA = Mathf.Cos(angle * Mathf.PI / 180);
    }
    public void Move(Transform target, Action OnMoveSuccess, float delay = 0)
    {
        this.target = target;
        Move(target.position,OnMoveSuccess,delay);
    }
    public void Move(Vector3 positionTarget,Action OnMoveSuccess,float delay=0)
    {
        this.OnMoveSuccess = OnMoveSuccess;
        this.posTarget = positionTarget;
        pos0 = transform.position;
        // z is set from y, so objects lower on screen get lower z; GetZ carries this depth toward
        // the target's.
        pos0.z = pos0.y;
        transform.position = pos0;
        if(target)
        {
            offset = (this.target.position - pos0);
        }
        var to = positionTarget;
        to.z = transform.position.z;
        //calc some values
        var angleP = Vector2.Angle(to - transform.position, Vector3.right);

        sinP = Mathf.Sin(angleP * Mathf.PI / 180);
        cosP = Mathf.Cos(angleP * Mathf.PI / 180);

        // Distance along the launch direction, chosen so that x reaches positionTarget.x exactly
        // when v0*t equals it at tEnd.
        float sqrt = (positionTarget.x - pos0.x) / (cosA * cosP);
        // Solves y(tEnd) = target y: start height plus rise plus plane offset, minus g*tEnd²/2,
        // gives tEnd² = 2*(sum - target y)/g.
        float x = ((pos0.y + sqrt * sinA + scalePlane * sqrt * cosA * sinP - positionTarget.y) * 2) / g;
        tEnd = Mathf.Sqrt(x);
        v0 =  sqrt/tEnd;
        // This first-step position is only used to turn the object before launch; it isn't moved
        // here.
        t = Time.fixedDeltaTime * timeScale;
        var thisY = pos0.y + v0 * t * sinA - g * t * t / 2;
        var tmp = v0 * t * cosA;
        var thisX = pos0.x + tmp * cosP;
        var thisSqrt = tmp * sinP;
        var p = new Vector3(thisX, thisY + scalePlane * thisSqrt, GetZ(thisX, pos0, positionTarget));

        if (isRotate)
        {
            Extension.LookAt(gameObject,p);
        }
        Invoke("CallFire", delay);
    }
    private float GetZ(float x,Vector3 p1,Vector3 p2)
    {
        p1.y = p1.z;
        p2.y = p2.z;
        return StaticFunc.LineThroughtTwoPoints(x, p1, p2);
    }
    private void CallFire()
    {
        isMove = true;
    }
    private void FixedUpdate()
    {
        if (isMove)
        {
            if (t < tEnd)
            {
                t += Time.fixedDeltaTime * timeScale;
                // Clamping makes the last step land exactly on the solved end point.
                t = Math.Min(t, tEnd);
                var pos = pos0;
                if(target!=null)
                {
                    pos = target.position - offset;
                }
                var thisY = pos.y + v0 * t * sinA - g * t * t / 2;
                var tmp = v0 * t * cosA;
                var thisX = pos.x + tmp * cosP;
                var thisSqrt = tmp * sinP;
                var p = new Vector3(thisX, thisY + scalePlane * thisSqrt, GetZ(thisX, pos,target ? target.position : posTarget));

                if (isRotate)
                {
                    Extension.LookAt(gameObject, p);
                }
                transform.position = p;
            }
            else
            {
                // Clearing target stops a later Move(Vector3) from computing an offset from, or
                // following, this old Transform.
                this.target = null;
                isMove = false;
                if(OnMoveSuccess !=null)
                OnMoveSuccess();
            }
        }
    }
}
