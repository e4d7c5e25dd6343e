/*
 * Contract for everything a character can receive from attacks: direct and ranged hits, timed
 * effects such as slow, dizzy, pain, stun, freeze, burn and rope, popup text chosen by index, an
 * affected flag and hit listeners.
 */
using System;
using UnityEngine;

public interface ICharacter_Receive
{
    void Hit(float loss, GameObject attacker, float timeAttack = 0);
    void HitRange(float loss, float time, GameObject attacker);
    void Slow(float timeSlow, float ratioSlow);
    void Dizzy(float timeDizzy);
    void Pain(float timePain);
    void Stun(float timeStun);
    void Freeze(float timeFreeze);
    void Burn(float loss, float timeBurn, GameObject attacker);
    void Rope(float timeRope);
    void PopTextEff(int index);
    bool Affected { get; }
    void AddEventOnHit(Action onHit);
}
