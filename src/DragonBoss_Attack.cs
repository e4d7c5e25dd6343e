/*
 * Links the boss's Spine attack events to its body parts. The handler registered below finds the
 * part whose attack animation is playing and tells it to hit its opponent.
 */
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using UnityEngine;
using Event = Spine.Event;

public class DragonBoss_Attack : MonoBehaviour
{
    [SerializeField] List<DragonBossBodyPart_Attack> parts_Attack;
    [SpineAnimation] [SerializeField] string stateIdle;

    [SpineEvent] [SerializeField] string eventAttack;

    DragonBoss_Control dragonBoss_Control;

    void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();
    }

    void Start()
    {
        dragonBoss_Control.AddEvent(OnComplete);
    }

    void OnComplete(TrackEntry trackEntry, Event e)
    {
        if (e.Data.Name == eventAttack)
        {
            // The animation carrying the attack event must match some part's stateAttack, because
            // Find returns null otherwise.
            parts_Attack.Find(x => x.stateAttack == trackEntry.Animation.Name).AttackOpponent();
        }
    }

    /// <summary>
    /// True when any part other than the given one currently has an opponent. Parts can use this to
    /// avoid overlapping attacks.
    /// </summary>
    public bool IsAttacking(DragonBossBodyPart_Attack partAttack)
    {
        return parts_Attack.FindIndex(x => x.hasOpponent && x != partAttack) != -1;
    }

    /// <summary>
    /// Plays the attack once, then queues the looping idle to follow it.
    /// </summary>
    public void CallAttackOpponent(string stateAttack)
    {
        this.dragonBoss_Control.CallAnimation(stateAttack, false);
        this.dragonBoss_Control.AddAnimation(stateIdle, true);
    }
}
