/*
 * One notice entry. Setup sets the text and starts a fade: alpha rises over about 0.2 s, holds 1
 * s, falls over about 1 s, then Off runs. AddPosition adds up target offsets and eases toward
 * their total. Off hides the item, resets its offset and alpha, and removes it from NoticeStack's
 * shared list so the pool can reuse it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class NoticeStackItem : MonoBehaviour
{
    [SerializeField] private TextMeshPro describeText;
    [SerializeField] private SpriteRenderer bg;
    public void Setup(string describe)
    {
        describeText.text = describe;
        StartCoroutine(Fade());
    }
    private Vector3 pos = Vector3.zero;
    private Coroutine setPos;
    private IEnumerator Fade()
    {
        float a = 0;
        while (a < 1)
        {
            SetAlpha(a);
            // Rising at 5 per second reaches 1 in about 0.2 s; falling at 1 per second takes about
            // 1 s.
            a += Time.deltaTime * 5;
            yield return null;
        }
        yield return new WaitForSeconds(1f);
        while (a > 0)
        {
            SetAlpha(a);
            a -= Time.deltaTime;
            yield return null;
        }
        Off();
    }
    public void AddPosition(Vector3 position)
    {
        pos += position;
        // Stopping the earlier move keeps two easing loops from pulling against each other.
        if (setPos != null)
        {
            StopCoroutine(setPos);
        }
            // The target is the running total, so two shifts of 0.5 send the item to y = 1.
            setPos = StartCoroutine(IESetPosition(pos));
    }

    IEnumerator IESetPosition(Vector3 position)
    {
        // Unity's Vector3 inequality compares with a small tolerance, so the easing stops once it
        // is close enough instead of running forever.
        while(transform.localPosition != position)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, position, Time.deltaTime * 10);
            yield return null;
        }
    }
    private void SetAlpha(float a)
    {
        describeText.alpha = a;
        Color c = bg.color;
        c.a = a;
        bg.color = c;
    }
    public void Off()
    {
        // Deactivating first means the OnDisable this triggers sees activeSelf as false and does
        // not call Off again.
        gameObject.SetActive(false);
        pos = Vector3.zero;
        NoticeStack.RemoveFromList(gameObject);
        SetAlpha(1);
    }
    /// <summary>
    /// Runs Off when the item is disabled while its own active flag is still set, for example
    /// because a parent was hidden. This still removes it from the stack.
    /// </summary>
    private void OnDisable()
    {
        if (gameObject.activeSelf)
        {
            Off();
        }
    }
}
