/*
 * Stores a target and a wait condition for an enemy, and plays idle while that condition holds and
 * the enemy is neither dizzy nor attacking.
 */
using System;
using Spine.Unity;
using UnityEngine;

public class Enemy_WaitAttack : MonoBehaviour
{
    [SerializeField, SpineAnimation] private string stateIdle;

    public void WaitAttack(GameObject target, Func<bool> waitWhile)
    {
        // Ignored unless the control reports Affected. While the enemy is attacking, the earlier
        // target and condition are kept.
        if (!enemy_Control.Affected)
            return;
        if (!enemy_Control.isAttacking)
        {
            this.target = target;
            this.waitWhile = waitWhile;

            if (isWaiting)
            {
                enemy_Control.CallAnimation(stateIdle, true, 1, true);
            }
        }
    }

    private Enemy_Control enemy_Control;

    private void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }


    private Func<bool> waitWhile;
    private GameObject target;


    public GameObject targetWaiting
    {
        get { return target; }
    }
    

    public virtual bool isWaiting
    {
        get
        {
            return !enemy_Control.isDizzy && !enemy_Control.isAttacking && waitWhile != null && waitWhile.Invoke();
        }
    }


    public void ResetParam()
    {
        waitWhile = null;
    }
}
