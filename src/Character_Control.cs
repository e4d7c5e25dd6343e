/*
 * Acts as the central hub for a character. It caches the animation, data, body, health, display,
 * receive, die and attack components in Awake and forwards most calls to them. Hp writes are
 * clamped and mirrored to the blood bar, and healing is gated by isCanHeal. Status effects such as
 * slow, stun or freeze are read back from Character_Receive to decide canMove. Subclasses such as
 * Army_Control override Init, Hit, Die, MaxHp and DestroyCharacter and call the base versions,
 * while the attack component is optional.
 */
using UnityEngine;
using Spine;

public class Character_Control : MonoBehaviour
{
    Character_Animation character_Animation;
    Character_Data character_Data;
    Character_Body character_Body;
    Character_Healthy character_Healthy;
    Character_Display character_Display;
    Character_Receive character_Receive;
    Character_Die character_Die;
    Character_Attack character_Attack;
    /// <summary>
    /// Every component except Character_Attack is used without a presence check, so all of them
    /// must sit on the same GameObject.
    /// </summary>
    virtual protected void Awake()
    {
        character_Animation = GetComponent<Character_Animation>();
        character_Body = GetComponent<Character_Body>();
        character_Healthy = GetComponent<Character_Healthy>();
        character_Display = GetComponent<Character_Display>();
        character_Receive = GetComponent<Character_Receive>();
        character_Die = GetComponent<Character_Die>();
        character_Attack = GetComponent<Character_Attack>();
        character_Data = GetComponent<Character_Data>();
    }

    virtual public void Init()
    {
    }

    public void ClearAnimation()
    {
        character_Animation.ClearAnimation();
    }

    public void CallAnimation(string animationName, bool loop, float timeScale = 1, bool mix = true)
    {
        character_Animation.CallAnimation(animationName, loop, timeScale, mix);
    }

    public void AddAnimation(string animationName, bool loop = true, float timeScale = 1, bool mix = true)
    {
        character_Animation.AddAnimation(animationName, loop, timeScale, mix);
    }

    public void ForceAnimation(string animationName, bool loop = false, float timeScale = 1)
    {
        character_Animation.ForceAnimation(animationName, loop, timeScale);
    }

    public void AddEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
    {
        character_Animation.AddEvent(onEvent);
    }

    public void AddEventComplete(Spine.AnimationState.TrackEntryDelegate onEvent)
    {
        character_Animation.AddEventComplete(onEvent);
    }

    public void AddEventStart(Spine.AnimationState.TrackEntryDelegate onEvent)
    {
        character_Animation.AddEventStart(onEvent);
    }

    public void SetSkill(string skinName)
    {
        character_Animation.SetSkill(skinName);
    }

    public float speedAnimation
    {
        set => character_Animation.speedAnimation = value;
    }

    public string AnimationCurrent => character_Animation.AnimationCurrent;
    public Color color
    {
        set => character_Animation.color = value;
    }

    public Color mainColor
    {
        set => character_Animation.mainColor = value;
    }

    public void SetSlotColor(string slotName, Color c)
    {
        character_Animation.SetSlotColor(slotName, c);
    }

    public float GetDuration(string animationName)
    {
        return character_Animation.GetDuration(animationName);
    }

    public float timeScaleAnimation => character_Animation.timeScaleAnimation;

    public CharacterData characterData => character_Data.characterData;

    public void RotateFollow(Vector2 posTarget)
    {
        character_Body.RotateFollow(posTarget);
    }

    public Transform center => character_Body.center;
    public float sizeBody => character_Body.sizeBody;
    public void ActiveBlood(bool active)
    {
        character_Display.ActiveBlood(active);
    }

    public float Hp
    {
        get => character_Healthy.Hp;
        set
        {
            // Clamped to 0..MaxHp before the bar and health are updated: with MaxHp 200, setting
            // 250 stores 200 and a full bar, while setting -5 stores 0.
            value = Mathf.Max(value, 0);
            value = Mathf.Min(value, MaxHp);
            character_Display.SetPercentBloodBar((value) / (MaxHp));
            character_Healthy.Hp = value;
        }
    }

    /// <summary>
    /// Virtual so that subclasses can take it from their own data.
    /// </summary>
    virtual public float MaxHp => characterData.maxHp;

    public bool isLife()
    {
        return character_Healthy.isLife();
    }

    public void AddEventOnChangeHp(System.Action<float> action)
    {
        character_Healthy.AddEventOnChangeHp(action);
    }

    /// <summary>
    /// Skipped when dead or already full; Character_Receive applies the amount.
    /// </summary>
    public void Heal(float add)
    {
        if (isCanHeal())
        {
            character_Receive.Heal(add);
        }
    }

    public bool isCanHeal() => Hp < MaxHp && isLife();

    /// <summary>
    /// Overrides add their own steps after this call.
    /// </summary>
    virtual public void Hit(float loss, GameObject attacker, float timeAttack = 0)
    {
        character_Receive.Hit(loss, attacker, timeAttack);
    }

    public void HitRange(float loss, float time, GameObject attacker)
    {
        character_Receive.HitRange(loss, time, attacker);
    }

    public void AddEventOnHit(System.Action onHit)
    {
        character_Receive.AddEventOnHit(onHit);
    }

    public void Slow(float timeSlow, float ratioSlow)
    {
        character_Receive.Slow(timeSlow, ratioSlow);
    }

    public void Dizzy(float timeDizzy)
    {
        character_Receive.Dizzy(timeDizzy);
    }

    public void Pain(float timePain)
    {
        character_Receive.Pain(timePain);
    }

    public void Stun(float timeStun)
    {
        character_Receive.Stun(timeStun);
    }

    public void Freeze(float timeFreeze)
    {
        character_Receive.Freeze(timeFreeze);
    }

    public void Burn(float loss, float timeBurn, GameObject attacker)
    {
        character_Receive.Burn(loss, timeBurn, attacker);
    }
    public void Rope(float timeRope)
    {
        character_Receive.Rope(timeRope);
    }

    public void PopTextEff(int index)
    {
        character_Receive.PopTextEff(index);
    }

    /// <summary>
    /// These status flags belong to Character_Receive and are read live on each access.
    /// </summary>
    public float ratioSlow => character_Receive.ratioSlow;

    public bool isDizzy => character_Receive.isDizzy;

    public bool isPain => character_Receive.isPain;

    public bool isStun => character_Receive.isStun;

    public bool isFreeze => character_Receive.isFreeze;

    public bool isRope => character_Receive.IsRope;

    public bool Affected => character_Receive.Affected;

    public void CleanEffect()
    {
        character_Receive.ResetParam();
    }

    /// <summary>
    /// Unity's object test makes these return null and false when no attack component is present.
    /// </summary>
    public GameObject opponent => character_Attack ? character_Attack.opponent : null;
    public bool hasOpponent => character_Attack ? character_Attack.hasOpponent : false;

    public bool isInListCanAttack(GameObject opponent)
    {
        if (!character_Attack)
        {
            // Without an attack component, every opponent counts as attackable.
            return true;
        }
        return character_Attack.isInListCanAttack(opponent);
    }

    /// <summary>
    /// Status effects are cleared after the die component runs.
    /// </summary>
    virtual public void Die()
    {
        character_Die.CallDie();
        character_Receive.ResetParam();
    }

    public void AddEventOnDie(System.Action action)
    {
        character_Die.AddEventOnDie(action);
    }

    /// <summary>
    /// Multicast delegate; each AddActionOnDestroy appends one action.
    /// </summary>
    System.Action onDestroyCharacter { set; get; }
    public void AddActionOnDestroy(System.Action action)
    {
        onDestroyCharacter += action;
    }
    virtual public void DestroyCharacter()
    {
        // Hp is set to 0 first so the bar empties. The destroy actions then run and are cleared,
        // so a later DestroyCharacter does not repeat them, and the object is deactivated last.
        Hp = 0;
        character_Die.ResetParam();
        character_Receive.ResetParam();
        onDestroyCharacter?.Invoke();
        onDestroyCharacter = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Dead, stunned, frozen or roped characters cannot move.
    /// </summary>
    virtual public bool canMove => isLife() && !isStun && !isFreeze && !isRope;
}
