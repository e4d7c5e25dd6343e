/*
 * Logs a message and fires an inspector-assigned UnityEvent whenever CallEvent is called.
 */
using UnityEngine;
using UnityEngine.Events;

public class ButtonCallEvent : MonoBehaviour
{
    [SerializeField] private UnityEvent unityEvent;

    public void CallEvent()
    {
        Debug.Log("Call Event");
        unityEvent.Invoke();
    }
}
