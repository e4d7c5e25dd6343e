/*
 * Heals 2% of MaxHp every second from 5 seconds after AutoHeal, for example 10 per tick at MaxHp
 * 500; each call restarts that delay.
 */
using UnityEngine;

public class Army_AutoHeal : MonoBehaviour
{
    Army_Control army_Control;
    virtual protected void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    public void StopAutoHeal()
    {
        CancelInvoke("Heal");
    }

    public void AutoHeal()
    {
        StopAutoHeal();
        InvokeRepeating("Heal", 5, 1);
    }

    virtual protected float damageHeal => army_Control.MaxHp * 0.02f;

    private void Heal()
    {
        army_Control.Heal(damageHeal);
    }
}
