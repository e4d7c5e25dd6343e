/*
 * Exposes a soldier through the army interfaces by forwarding each member to Army_Control, on top
 * of the character members inherited from Character_Sub.
 */
using UnityEngine;

public class Army_Sub : Character_Sub,
    IArmy,
    ICharacter,
    ICharacter_Data,
    ICharacter_Healthy,
    ICharacter_Receive,
    ICharacter_Body,
    ICharacter_Die,
    ICharacter_Attack,
    IArmy_Movement,
    IArmy_Attack,
    IArmy_Data,
    IArmy_ActionIdle
{
    Army_Control army_Control;
    protected override void Awake()
    {
        base.Awake();
        army_Control = GetComponent<Army_Control>();
    }
    public int Level { set => army_Control.Level = value; get => army_Control.Level; }
    public Vector3 MoveTo(Vector3 destination, System.Action<bool> onMoveTo)
    {
        return army_Control.MoveTo(destination, onMoveTo);
    }

    /// <summary>
    /// Explicit implementation, so posStand is reachable only through an IArmy_Data reference.
    /// </summary>
    Vector3 IArmy_Data.posStand { set => army_Control.posStand = value; get => army_Control.posStand; }
    public bool canControl => army_Control.canControl;

    public void SetCanAttack(bool canAttack)
    {
        army_Control.SetCanAttack(canAttack);
    }

    public bool isAttacking => army_Control.isAttacking;

    /// <summary>
    /// StopAction and IdleAction map the interface's names onto Army_Control's idle-action methods.
    /// </summary>
    public void StopAction()
    {
        army_Control.StopActionIdle();
    }

    public void IdleAction()
    {
        army_Control.ActionIdle();
    }
}
