/*
 * Plays an enemy's entry animation, queues idle after it, and reports IsInit as true one second
 * after each Init call.
 */
using Spine.Unity;
using UnityEngine;

public class Enemy_Init : MonoBehaviour
{
    [SpineAnimation] [SerializeField] private string stateInit;
    [SerializeField, SpineAnimation] private string stateIdle;

    Enemy_Control enemy_Control;

    private void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    public bool IsInit
    {
        get { return isInit; }
    }

    public void Init()
    {
        enemy_Control.CallAnimation(stateInit, false);
        enemy_Control.AddAnimation(stateIdle, true, 1, true);
        Vector3 pos = transform.position;
        pos.z = pos.y;
        transform.position = pos;
        isInit = false;
        // IsInit stays false until InitDelay runs; calling Init again clears it and schedules
        // another delay.
        Invoke("InitDelay", 1);
    }

    private bool isInit = false;

    private void InitDelay()
    {
        isInit = true;
    }
}
