/*
 * Coordinates a soldier's parts. It extends Character_Control with the army movement, attack,
 * data, auto-heal and idle-action components, fetched once in Awake, and routes calls to them.
 * Init, Hit, Die and DestroyCharacter each run the shared base behavior first and then their
 * army-specific steps.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class Army_Control : Character_Control
{
    Army_Movement army_Movement;
    Army_Attack army_Attack;
    Army_Data army_Data;
    Army_AutoHeal army_AutoHeal;
    Army_ActionIdle army_ActionIdle;
    protected override void Awake()
    {
        base.Awake();
        army_Movement = GetComponent<Army_Movement>();
        army_Attack = GetComponent<Army_Attack>();
        army_Data = GetComponent<Army_Data>();
        army_AutoHeal = GetComponent<Army_AutoHeal>();
        army_ActionIdle = GetComponent<Army_ActionIdle>();
    }

    /// <summary>
    /// The callback is stored before moving because Army_Movement may call it at once when already
    /// at the destination.
    /// </summary>
    virtual public Vector3 MoveTo(Vector3 destination, System.Action<bool> onMoveTo)
    {
        army_Movement.SetOnMoveTo(onMoveTo);
        return army_Movement.MoveTo(destination);
    }

    /// <summary>
    /// Order matters: army_Data.Init sets level 1 and so armyData, which MaxHp reads in the last
    /// step and the attack coroutine reads on each pass.
    /// </summary>
    public override void Init()
    {
        base.Init();
        army_Data.Init();
        army_Attack.Init();
        Hp = MaxHp;
    }

    public override float MaxHp => armyData.maxHp;

    /// <summary>
    /// Each hit that leaves the soldier alive restarts the auto-heal delay, so healing resumes five
    /// seconds after the last hit.
    /// </summary>
    public override void Hit(float loss, GameObject attacker, float timeAttack)
    {
        base.Hit(loss, attacker, timeAttack);
        if (isLife())
        {
            army_AutoHeal.AutoHeal();
        }
    }

    public override void Die()
    {
        base.Die();

        army_Movement.StopMove();
        army_ActionIdle.StopAction();
        army_AutoHeal.StopAutoHeal();
    }

    virtual public int Level
    {
        set => army_Data.Level = value;
        get => army_Data.Level;
    }

    public void SetCanAttack(bool canAttack)
    {
        army_Attack.SetCanAttack(canAttack);
    }

    public bool isAttacking => army_Attack.isAttacking;
    public ArmyData armyData => army_Data.armyData;
    public float speedMoveMaster => army_Data.speedMoveMaster;
    public Vector3 posStand
    {
        set => army_Data.posStand = value;
        get => army_Data.posStand;
    }

    public override bool canMove => base.canMove;
    /// <summary>
    /// Also false while the game speed is zero.
    /// </summary>
    public bool canControl => canMove && !(Extension.gamePlay_Control(this).speedGame == 0);

    public void StopActionIdle()
    {
        army_ActionIdle.StopAction();
    }

    public void ActionIdle()
    {
        if (isLife())
        {
            army_ActionIdle.Action();
        }
    }

    public override void DestroyCharacter()
    {
        base.DestroyCharacter();
        army_Movement.StopMove();
        army_ActionIdle.StopAction();
    }
}
