/*
 * Fills a progress bar over a given time, then runs the callback and hides itself.
 */
using System;
using System.Collections;
using UnityEngine;
public class BuildTowerProgress : MonoBehaviour
{
    [SerializeField]
    private GameObject progressBar;
    public void Load(float time,Action onComplete)
    {
        gameObject.SetActive(true);
        StartCoroutine(IELoad(time, onComplete));
    }
    IEnumerator IELoad(float time, Action onComplete)
    {
        // With time at or below 0 there is no yield, so the callback and hide happen inside the
        // Load call itself.
        if (time > 0)
        {
            var t = 0f;
            while (t<time)
            {
                // Width fraction grows from 0 toward 1, e.g. 0.5 after half the time.
                progressBar.transform.localScale = new Vector3(t/time, 1, 1);
                t += Time.deltaTime;
                yield return null;
            }
        }
        if(onComplete!=null)
        onComplete();
        gameObject.SetActive(false);
    }
   
}
