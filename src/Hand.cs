/*
 * Shows a tutorial pointer: one overload points at a spot, the other loops a drag from one point
 * to another along a guide line. In the drag form, HandAnimation's push callback pauses the
 * Animator and starts MoveHand, which slides the hand, waits, returns it and restarts the clip, so
 * the cycle repeats until Off or another Hint stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hand : MonoBehaviour
{
    [SerializeField] GameObject circle;
    [SerializeField] GameObject bg;
    [SerializeField] HandAnimation handAnimation;
    [SerializeField] Animator anim;
    [SerializeField] LineRenderer line;


    public void Hint(Vector3 position)
    {
        gameObject.SetActive(true);
        // Stopping coroutines ends any drag loop left from an earlier hint.
        StopAllCoroutines();

        circle.SetActive(true);
        bg.SetActive(true);
        position.z = -10f;
        transform.position = position;
        circle.transform.position = position; 
        anim.speed = 1;
        handAnimation.onHandPush = null;
        handAnimation.onHandEnd = null;

        line.positionCount = 0;
        line.enabled = true;
    }

    public void Hint(Vector3 pos1, Vector3 pos2)
    {
        gameObject.SetActive(true);
        StopAllCoroutines();
        anim.speed = 1;
        anim.PlayInFixedTime("hand", 0);

        circle.SetActive(true);
        bg.SetActive(true);
        pos1.z = -10f;
        pos2.z = -10f;
        transform.position = pos1;
        circle.transform.position = pos1;
        handAnimation.onHandPush = () =>
        {
            anim.speed = 0;
            StartCoroutine(MoveHand(pos1, pos2));
        };

        line.positionCount = 2;
        // The line runs from 2.5 units before pos2 toward pos1 to 0.2 units before pos2; if the
        // points are closer than 2.5 units it starts at pos1.
        Vector3 posLine1 = Vector3.MoveTowards(pos2, pos1, 2.5f);
        posLine1.z = -9f;
        Vector3 posLine2 = Vector3.MoveTowards(pos2, pos1, 0.2f);
        posLine2.z = -9f;
        line.SetPosition(0, posLine1); 
        line.SetPosition(1, posLine2); 
        line.enabled = true; 
    } 

    IEnumerator MoveHand(Vector3 start, Vector3 end)
    {
        transform.position = start;
        while (transform.position != end)
        {
            transform.position = Vector3.MoveTowards(this.transform.position, end, Time.deltaTime * 5f);
            yield return null;
        }

        yield return new WaitForSeconds(1.5f);
        transform.position = start;
        anim.speed = 1;
        anim.PlayInFixedTime("hand", 0);
    }

    public void Off()
    {
        circle.SetActive(false);
        bg.SetActive(false);
        line.enabled = false;
        gameObject.SetActive(false);
    }
}
