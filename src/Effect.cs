using System.Collections;
using UnityEngine;

/// <summary>
/// A pooled effect: Life hides it after the given seconds, which hands it back to its pool. A new
/// Life call restarts the count.
/// </summary>
public class Effect : MonoBehaviour
{
    public void Life(float seconds)
    {
        StopAllCoroutines();
        StartCoroutine(LifeControl(seconds));
    }

    private IEnumerator LifeControl(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        gameObject.SetActive(false);
    }
}
