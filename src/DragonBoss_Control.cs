/*
 * Front for the dragon boss's components. It collects them in Awake and forwards animation, event,
 * skin, death and attack calls to them. Other boss scripts use it instead of reaching the
 * components directly, so none of its methods work before Awake has run.
 */
using UnityEngine;

public class DragonBoss_Control : MonoBehaviour
{
    Character_Animation character_Animation;
    DragonBoss_BodyManager dragonBoss_BodyManager;
    DragonBoss_Die dragonBoss_Die;
    DragonBoss_Init dragonBoss_Init;
    DragonBoss_Attack dragonBoss_Attack;

    void Awake()
    {
        character_Animation = GetComponent<Character_Animation>();
        dragonBoss_BodyManager = GetComponent<DragonBoss_BodyManager>();
        dragonBoss_Die = GetComponent<DragonBoss_Die>();
        dragonBoss_Init = GetComponent<DragonBoss_Init>();
        dragonBoss_Attack = GetComponent<DragonBoss_Attack>();
    }

    /// <summary>
    /// Registers a Spine callback for when an animation track finishes.
    /// </summary>
    public void AddComplete(Spine.AnimationState.TrackEntryDelegate onEvent)
    {
        character_Animation.AddEventComplete(onEvent);
    }

    /// <summary>
    /// Registers a Spine callback for named animation events, such as the rise and attack events.
    /// </summary>
    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
    {
        character_Animation.AddEvent(onEvent);
    }

    public void SetDieBody(DragonBoss_BodyManager.BodyType bodyType)
    {
        dragonBoss_BodyManager.SetDieBody(bodyType);
    }

    public void SetSkill(string skinName)
    {
        character_Animation.SetSkill(skinName);
    }

    /// <summary>
    /// Forwards to Character_Animation.AddAnimation with 1 as the third argument. The mix flag
    /// passes through unchanged.
    /// </summary>
    internal void AddAnimation(string animationName, bool loop, bool mix = true)
    {
        character_Animation.AddAnimation(animationName, loop, 1, mix);
    }

    public void CallAnimation(string animationName, bool loop)
    {
        character_Animation.CallAnimation(animationName, loop);
    }

    public void ForceAnimation(string animationName, bool loop)
    {
        character_Animation.ForceAnimation(animationName, loop);
    }

    public void Die()
    {
        dragonBoss_Die.CallDie();
    }

    /// <summary>
    /// Both reading and writing go straight to DragonBoss_Die, so that component holds the death
    /// state.
    /// </summary>
    public bool isDie
    {
        get => dragonBoss_Die.isDie;
        set => dragonBoss_Die.isDie = value;
    }

    internal void CallAttackOpponent(string stateAttack)
    {
        dragonBoss_Attack.CallAttackOpponent(stateAttack);
    }

    public bool IsAttacking(DragonBossBodyPart_Attack partAttack)
    {
        return dragonBoss_Attack.IsAttacking(partAttack);
    }
}
