/*
 * Shows a countdown label on a panel that ticks once per second, then runs a callback and hides
 * the panel. Starting a new countdown stops any running one, so only one runs at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GamePlay_CountDownTime : MonoBehaviour
{
    [SerializeField] private GameObject timeObj;
    [SerializeField] private TextMeshPro timeText;
    private Coroutine coroutine;

    public void CountTime(TimeSpan timeSpan,Action onEnd)
    {
        if(coroutine != null)
            StopCoroutine(coroutine);
        coroutine = StartCoroutine(CountTimeControl(timeSpan,onEnd));
    }

    private IEnumerator CountTimeControl(TimeSpan timeSpan,Action onEnd)
    {
        timeObj.SetActive(true);
        TimeSpan zero = TimeSpan.Zero;
        TimeSpan one = TimeSpan.FromSeconds(1);
        while(timeSpan > zero)
        {
            // Subtracts before displaying. A 3-second span shows 00:00:02, 00:00:01 and 00:00:00,
            // each for one second, before `onEnd` runs.
            timeSpan -= one;
            timeText.text = timeSpan.ToString();
            yield return new WaitForSeconds(1);
        }
        if (onEnd != null)
        {
            onEnd();
        }
        timeObj.SetActive(false);
    }
}
