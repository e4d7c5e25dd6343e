/*
 * Exposes a character through the ICharacter family of interfaces by forwarding each member to the
 * Character_Control on the same GameObject. Other components reach characters through these
 * interfaces with GetComponent, as Army_Attack does for health, body and attack. This class gives
 * them one surface, while Character_Control and its subclasses do the work. Army_Sub extends it
 * with the army interfaces.
 */
using UnityEngine;

public class Character_Sub : MonoBehaviour,
    ICharacter,
    ICharacter_Data,
    ICharacter_Healthy,
    ICharacter_Receive,
    ICharacter_Body,
    ICharacter_Die,
    ICharacter_Attack
{
    Character_Control character_Control;
    virtual protected void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    public void Init()
    {
        character_Control.Init();
    }

    public CharacterData characterData => character_Control.characterData;
    public Transform center => character_Control.center;

    public float sizeBody => character_Control.sizeBody;
    public float MaxHp => character_Control.MaxHp;

    /// <summary>
    /// Read-only here; Hp changes go through Heal, Hit and the effect calls.
    /// </summary>
    public float Hp => character_Control.Hp;

    public bool isLife()
    {
        return character_Control.isLife();
    }

    public void AddEventOnChangeHp(System.Action<float> action)
    {
        character_Control.AddEventOnChangeHp(action);
    }

    public void AddActionOnDestroy(System.Action action)
    {
        character_Control.AddActionOnDestroy(action);
    }

    /// <summary>
    /// Character_Control zeroes Hp, resets effects, runs the destroy actions and deactivates the
    /// object.
    /// </summary>
    public void DestroyCharacter()
    {
        character_Control.DestroyCharacter();
    }


    public void Heal(float hp)
    {
        character_Control.Heal(hp);
    }

    public bool isCanHeal() => character_Control.isCanHeal();

    /// <summary>
    /// Goes through the virtual Hit, so when the control is an Army_Control, a surviving hit also
    /// restarts auto-heal.
    /// </summary>
    public void Hit(float loss, GameObject attacker, float timeAttack)
    {
        character_Control.Hit(loss, attacker, timeAttack);
    }

    public void HitRange(float loss, float time, GameObject attacker)
    {
        character_Control.HitRange(loss, time, attacker);
    }
    public void AddEventOnHit(System.Action onHit)
    {
        character_Control.AddEventOnHit(onHit);
    }

    public void Slow(float timeSlow, float ratioSlow)
    {
        character_Control.Slow(timeSlow, ratioSlow);
    }

    public void Dizzy(float timeDizzy)
    {
        character_Control.Dizzy(timeDizzy);
    }


    public void Pain(float timePain)
    {
        character_Control.Pain(timePain);
    }

    public void Stun(float timeStun)
    {
        character_Control.Stun(timeStun);
    }

    public void Freeze(float timeFreeze)
    {
        character_Control.Freeze(timeFreeze);
    }

    public void Rope(float timeRope)
    {
        character_Control.Rope(timeRope);
    }

    public void PopTextEff(int index)
    {
        character_Control.PopTextEff(index);
    }

    public bool Affected => character_Control.Affected;

    /// <summary>
    /// opponent and hasOpponent return null and false when the character has no attack component.
    /// </summary>
    public GameObject opponent => character_Control.opponent;

    public bool hasOpponent => character_Control.hasOpponent;

    /// <summary>
    /// Picks up any canMove override in the Character_Control subclass.
    /// </summary>
    public bool canMove => character_Control.canMove;

    public void AddEventOnDie(System.Action action)
    {
        character_Control.AddEventOnDie(action);
    }

    public void Burn(float loss, float timeBurn, GameObject attacker)
    {
        character_Control.Burn(loss, timeBurn, attacker);
    }
}
