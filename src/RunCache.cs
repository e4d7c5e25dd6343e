/*
 * Invokes its inspector-set UnityEvent once, when the component wakes.
 */
using UnityEngine;
using UnityEngine.Events;

public class RunCache : MonoBehaviour
{
    [SerializeField] UnityEvent unityEvent;
    private void Awake()
    {
        unityEvent.Invoke();
    }
}
