/*
 * Forwards two parameterless events to callbacks other classes can set but not read; a null
 * callback makes its event do nothing.
 */
using System;
using UnityEngine;


public class HandAnimation : MonoBehaviour
{
    public Action onHandPush { private get; set; }
    void OnHandPush()
    {
        if (onHandPush != null)
        {
            onHandPush();
        }
    }

    public Action onHandEnd { private get; set; }
    void OnHandEnd()
    {
        if (onHandEnd != null)
        {
            onHandEnd();
        }
    }
}
