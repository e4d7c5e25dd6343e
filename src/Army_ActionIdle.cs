/*
 * Plays a periodic idle squash on a unit while its Army_Control reports it cannot move, and turns
 * the unit round halfway through each squash. Action schedules IdleAction on a repeating timer,
 * and each tick restarts the Scale coroutine when idling is allowed. StopAction cancels both the
 * timer and any running squash, then restores the body to full scale.
 */
using System.Collections;
using UnityEngine;

public class Army_ActionIdle : MonoBehaviour
{
    [SerializeField] private Transform body;
    private Army_Control army_Control;
    private Coroutine scale;

    protected virtual bool canAction => !army_Control.canMove;

    protected virtual void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    public void StopAction()
    {
        if (scale != null) StopCoroutine(scale);
        CancelInvoke("IdleAction");
        body.localScale = new Vector3(1, 1, 1);
    }

    public void Action()
    {
        // The first squash comes after a random delay of 1 to 2 seconds, then one every 5 seconds.
        InvokeRepeating("IdleAction", Random.Range(1, 2f), 5);
    }

    private void IdleAction()
    {
        if (canAction)
        {
            if (scale != null) StopCoroutine(scale);
            scale = StartCoroutine(Scale());
        }
    }

    /// <summary>
    /// The body shrinks from height 1 toward 0.8 at 5 units per second, which takes about 0.04 s,
    /// and then grows back at the same rate.
    /// </summary>
    private IEnumerator Scale()
    {
        float s = 1;

        while (s > 0.8f)
        {
            body.localScale = new Vector3(1, s, 1);
            s -= Time.deltaTime * 5;
            yield return null;
        }

        // At the bottom of the squash the facing flips: a body at y rotation 0 is pointed one unit
        // to the left, and any other rotation one unit to the right. canAction is checked again
        // because the unit may have started moving since the tick.
        if (canAction)
            army_Control.RotateFollow(transform.position +
                                      new Vector3(body.eulerAngles.y == 0 ? -1 : 1, 0));

        while (s < 1)
        {
            body.localScale = new Vector3(1, s, 1);
            s += Time.deltaTime * 5;
            yield return null;
        }
    }
}
