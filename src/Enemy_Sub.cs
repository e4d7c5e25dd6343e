/*
 * Presents the enemy's Enemy_Control through the IEnemy, movement, data and wait-attack
 * interfaces. Every member forwards to the Enemy_Control found on the same object in Awake.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using System;

public class Enemy_Sub : Character_Sub, IEnemy, IEnemy_Movement, IEnemy_Data, iEnemy_WaitAttack
{
    Enemy_Control enemy_Control;

    protected override void Awake()
    {
        base.Awake();
        enemy_Control = GetComponent<Enemy_Control>();
    }
    public void Move(TypeCharacterMove typeRoad, int indexRoad, int indexLand, int startIndex, Action onEndRoad)
    {
        enemy_Control.Move(typeRoad, indexRoad, indexLand,startIndex, onEndRoad);
    }

    public float distanceToEnd => enemy_Control.distanceToEnd;

    public void AddEventOnOff(Action action)
    {
        enemy_Control.AddEventOnOff(action);
    }

    public EnemyData enemyData => enemy_Control.enemyData;

    public Vector3 end => enemy_Control.end;

    /// <summary>
    /// Write-only: callers can install the move callback but cannot read it back.
    /// </summary>
    public Action<IEnemy> OnMove
    {
        set
        {
            enemy_Control.OnMove = value;
        }
    }

    public GamePlay_SpawnEnemy.RoadEnemy roadEnemy => enemy_Control.roadEnemy;

    public void WaitAttack(GameObject target, System.Func<bool> waitWhile)
    {
        enemy_Control.WaitAttack(target, waitWhile);
    }

    public bool isWaiting => enemy_Control.isWaitAttacking;

    public GameObject targetWaiting => enemy_Control.targetWaiting;
}
