/*
 * Central access point for an enemy: it holds the attack, data, movement, init and wait-attack
 * components and forwards calls to them. Init runs the init, data and attack setup in that order,
 * then fills Hp to MaxHp from the enemy data. Movement, attack and waiting state combine into
 * canMove, and DestroyCharacter also resets movement and waiting.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Control : Character_Control
{
    private Enemy_Attack enemy_Attack;
    private Enemy_Data enemy_Data;
    private Enemy_Movement enemy_Movement;
    private Enemy_Init enemy_Init;
    private Enemy_WaitAttack enemy_WaitAttack;

    protected override void Awake()
    {
        base.Awake();

        enemy_Attack = GetComponent<Enemy_Attack>();
        enemy_Data = GetComponent<Enemy_Data>();
        enemy_Movement = GetComponent<Enemy_Movement>();
        enemy_Init = GetComponent<Enemy_Init>();
        enemy_WaitAttack = GetComponent<Enemy_WaitAttack>();
    }

    public override void Init()
    {
        base.Init();

        enemy_Init.Init();

        // Hp is set last, so MaxHp is read after enemy_Data.Init has run.
        enemy_Data.Init();

        enemy_Attack.Init();

        Hp = MaxHp;
    }

    public override float MaxHp
    {
        get
        {
            return enemyData.maxHp;
        }
    }

    public EnemyData enemyData { get { return enemy_Data.enemyData; } }
    
    /// <summary>
    /// An enemy stops moving while it holds a target, before its init is done, or while waiting to
    /// attack.
    /// </summary>
    public override bool canMove { get { return base.canMove && !isAttacking && enemy_Init.IsInit && !isWaitAttacking; } }

    public bool isWaitAttacking { get { return enemy_WaitAttack.isWaiting; } }
    public bool isAttacking { get { return enemy_Attack.isAttacking; } }
    /// <summary>
    /// Stun or freeze blocks attacking, and Enemy_Attack reads this through its own canAttack.
    /// </summary>
    public virtual bool canAttack { get { return isLife() && !isStun && !isFreeze; } }

    #region Move

    public void Move(TypeCharacterMove typeRoad, int indexRoad, int indexLand, int startIndex, System.Action onEndRoad)
    {
        enemy_Movement.Move(typeRoad, indexRoad, indexLand, startIndex, onEndRoad);
    }

    public List<Vector3> ListPoint { get { return enemy_Movement.ListPoint; } }

    public Vector3 end
    {
        get
        {
            return enemy_Movement.end;
        }
    }

    /// <summary>
    /// Write only; it replaces the movement's callback rather than adding to it.
    /// </summary>
    public System.Action<IEnemy> OnMove
    {
        set
        {
            enemy_Movement.OnMove = value;
        }
    }

    /// <summary>
    /// The same action runs on death and on reaching the end of the road; each call adds it to
    /// OnEndRoad again.
    /// </summary>
    public void AddEventOnOff(System.Action action)
    {
        AddEventOnDie(action);

        enemy_Movement.OnEndRoad += action;
    }

    public int indexCurrent
    {
        get { return enemy_Movement.indexCurrent; }
    }

    public float distanceToEnd { get { return enemy_Movement.distanceToEnd; } }

    public GamePlay_SpawnEnemy.RoadEnemy roadEnemy { get { return enemy_Movement.roadEnemy; } }
    
    public TypeCharacterMove TypeRoad { get { return enemy_Movement.TypeRoad; } }
    public int IndexRoad { get { return enemy_Movement.IndexRoad; } }
    public int IndexLand { get { return enemy_Movement.IndexLand; } }

    #endregion

    public override void DestroyCharacter()
    {
        base.DestroyCharacter();

        enemy_Movement.ResetParam();

        enemy_WaitAttack.ResetParam();
    }

    public void WaitAttack(GameObject target, System.Func<bool> waitWhile)
    {
        enemy_WaitAttack.WaitAttack(target, waitWhile);
    }

    public GameObject targetWaiting { get { return enemy_WaitAttack.targetWaiting; } }
}
