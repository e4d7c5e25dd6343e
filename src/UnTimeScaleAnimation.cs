/*
 * Switches the attached Animator to unscaled time, so it keeps animating when Time.timeScale is
 * zero.
 */
using UnityEngine;

public class UnTimescaleAnimation : MonoBehaviour
{
    void Start()
    {
        GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
    }
}
