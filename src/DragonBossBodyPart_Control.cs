/*
 * One damageable part of the dragon boss. It forwards its active state to an activation component
 * and its attack state to an attack component.
 */
using UnityEngine;

public class DragonBossBodyPart_Control : Character_Control
{
    DragonBossBodyPart_Activation dragonBossBodyPart_Activation;
    DragonBossBodyPart_Attack dragonBossBodyPart_Attack;

    protected override void Awake()
    {
        base.Awake();
        dragonBossBodyPart_Activation = GetComponent<DragonBossBodyPart_Activation>();
        dragonBossBodyPart_Attack = GetComponent<DragonBossBodyPart_Attack>();
    }

    /// <summary>
    /// Refills Hp to the full MaxHp from characterData before reinitialising the part's attack.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Hp = MaxHp;
        dragonBossBodyPart_Attack.Init();
    }

    public bool Active
    {
        get => dragonBossBodyPart_Activation.Active;
        set => dragonBossBodyPart_Activation.Active = value;
    }

    public override float MaxHp => characterData.maxHp;

    public bool isAttacking => dragonBossBodyPart_Attack.hasOpponent;

    /// <summary>
    /// After the base teardown, the part is deactivated and its attack state reset, so it stays out
    /// of play until reactivated.
    /// </summary>
    public override void DestroyCharacter()
    {
        base.DestroyCharacter();
        Active = false;
        dragonBossBodyPart_Attack.ResetParam();
    }
}
