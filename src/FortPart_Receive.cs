/*
 * Makes a fort part an ICharacter_Receive by passing each call to the Fort_Receive found on this
 * object or on a parent in Awake. Through that target only Hit lowers hit points. HitRange, burn,
 * slow, stun and the other status calls reach empty handlers, and Affected is always false, so a
 * part shrugs off status effects exactly as the fort does.
 */
using UnityEngine;

public class FortPart_Receive : MonoBehaviour, ICharacter_Receive
{
    private Fort_Receive fort_Receive;

    private void Awake()
    {
        fort_Receive = GetComponentInParent<Fort_Receive>();
    }

    public bool Affected => fort_Receive.Affected;

    public void AddEventOnHit(System.Action onHit)
    {
        fort_Receive.AddEventOnHit(onHit);
    }

    public void Burn(float loss, float timeBurn, GameObject attacker)
    {
        fort_Receive.Burn(loss, timeBurn, attacker);
    }

    public void Dizzy(float timeDizzy)
    {
        fort_Receive.Dizzy(timeDizzy);
    }

    public void Freeze(float timeFreeze)
    {
        fort_Receive.Freeze(timeFreeze);
    }

    public void Hit(float loss, GameObject attacker, float timeAttack)
    {
        fort_Receive.Hit(loss, attacker, timeAttack);
    }

    public void HitRange(float loss, float time, GameObject attacker)
    {
        fort_Receive.HitRange(loss, time, attacker);
    }

    public void Pain(float timePain)
    {
        fort_Receive.Pain(timePain);
    }

    public void PopTextEff(int index)
    {
        fort_Receive.PopTextEff(index);
    }

    public void Rope(float timeRope)
    {
        fort_Receive.Rope(timeRope);
    }

    public void Slow(float timeSlow, float ratioSlow)
    {
        fort_Receive.Slow(timeSlow, ratioSlow);
    }

    public void Stun(float timeStun)
    {
        fort_Receive.Stun(timeStun);
    }
}
