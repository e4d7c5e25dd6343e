/*
 * Runs a repeating lock action. Every ten seconds, once the enemy may attack and is not attacking,
 * it polls for a nearby tower land holding at least one tower, then plays the lock animation. That
 * animation's Spine event disables the land's towers for five seconds. isAction is true from the
 * animation's start until it completes, and EnemyLockTower_Control uses it to stop the enemy
 * attacking and moving meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class Enemy_LockTower : MonoBehaviour
{
    public bool IsAction => isAction;
    [SerializeField, SpineAnimation] string stateLockTower;
    [SerializeField, SpineEvent] string eventLockTower;
    float rangerCheck = 2;
    float timeAction = 10;
    float timeLock = 5;
    Enemy_Control enemy_Control;
    bool isAction;
    ITowerLand iTowerLand;
    void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }
    void Start()
    {
        enemy_Control.AddEvent(OnEvent);
        enemy_Control.AddEventComplete(OnComplete);
    }
    void OnComplete(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateLockTower)
        {
            isAction = false;
        }
    }
    void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (trackEntry.Animation.Name == stateLockTower&&e.Data.Name == eventLockTower)
        {
            LockTower();
        }
    }
    public void Init()
    {
        Action();
    }
    void Action()
    {
        StartCoroutine(ActionControl());
    }
    bool canAction => enemy_Control.canAttack && !enemy_Control.isAttacking;
    Vector2 posCheck => transform.position;
    IEnumerator ActionControl()
    {
        WaitForSeconds waitNewTurn = new WaitForSeconds(timeAction);
        WaitForSeconds waitUpdate = new WaitForSeconds(0.5f);
        LayerMask layerTowerLand = LayerMask.GetMask("TowerLand");
        while (true)
        {
            yield return waitNewTurn;
            yield return new WaitUntil(() => canAction);
            bool hasTarget = false;
            while (!hasTarget)
            {
                // Polls every half second until a tower land within two units has a tower. When
                // several match, the last one in the array is kept.
                Collider2D[] cols = Physics2D.OverlapCircleAll(posCheck, rangerCheck, layerTowerLand);
                for (int i = 0; i < cols.Length; i++)
                {
                    if (Vector3.Distance(posCheck, cols[i].transform.position) < rangerCheck)
                    {
                        ITowerLand iTowerLand = cols[i].GetComponent<ITowerLand>();
                        if (iTowerLand != null && iTowerLand.listTower.Count > 0)
                        {
                            hasTarget = true;
                            this.iTowerLand = iTowerLand;
                        }
                    }
                }
                if (!hasTarget)
                {
                    yield return waitUpdate;
                }
            }
            // Checked again because the search can take several polls. If the conditions no longer
            // hold, this turn is skipped and the next ten-second wait begins.
            if (canAction)
            {
                isAction = true;
                //lock
                enemy_Control.CallAnimation(stateLockTower, false, 1, true);
            }
        }
    }
    void LockTower()
    {
        iTowerLand.DisableTower(timeLock, 38);
    }
    public void ResetParam()
    {
        isAction = false;
    }
}
