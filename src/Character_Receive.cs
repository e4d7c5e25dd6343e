/*
 * Applies incoming damage, healing and timed status effects (slow, dizzy, pain, stun, freeze,
 * burn, rope) to a character. Each effect keeps a counter: every application increments it and
 * schedules a matching End call with Invoke, and each End decrements it. The effect stays active
 * until all overlapping applications have expired. The flag setters push the combined animation
 * speed and tint to character_Control. ResetParam cancels everything for reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class Character_Receive : MonoBehaviour
{
    [SerializeField] private bool affected = true;

    public bool Affected => affected;

    [SpineAnimation] [SerializeField] private string stateIdle;
    private Character_Control character_Control;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    private Action onHit;

    /// <summary>
    /// Zero damage does nothing. Negative damage still goes through Hit(loss), which raises Hp, but
    /// it skips the hit effect and onHit. Those run only for positive damage that leaves the
    /// character alive.
    /// </summary>
    public virtual void Hit(float loss, GameObject attacker, float timeAttack)
    {
        if (loss == 0) return;
        Hit(loss);
        if (character_Control.isLife() && loss > 0)
        {
            GameObject gameObject = CallEffect.Call(22);
            gameObject.SetActive(true);
            gameObject.transform.position = character_Control.center.position + new Vector3(0, 0, -0.1f);
            // Random rotation around z so repeated hit effects do not look identical.
            gameObject.transform.rotation =
                Quaternion.Euler(0, 0, Random.Range(0, 360));
            if (onHit != null) onHit();
        }
    }

    /// <summary>
    /// Only applies while alive, so a dead character is not damaged again and Die runs once when Hp
    /// first drops to 0 or below. Pain raises the damage by 20%; for example, 10 becomes 12.
    /// </summary>
    protected virtual void Hit(float loss)
    {
        if (character_Control.isLife())
        {
            if (isPain)
            {
                loss*= 1.2f;
            }

            character_Control.Hp -= loss;
            if (!character_Control.isLife())
            {
                character_Control.Die();
            }
        }
    }

    public void AddEventOnHit(Action onHit)
    {
        this.onHit += onHit;
    }

    /// <summary>
    /// Halves healing while character_Control reports pain, for example 10 becomes 5. No upper cap
    /// is applied here.
    /// </summary>
    public void Heal(float hp)
    {
        if (character_Control.isPain)
        {
            hp /= 2f;
        }
        character_Control.Hp += hp;
    }

    float ratioSlowSave = 1f;

    /// <summary>
    /// Animation speed is the slow ratio, forced to 0 while stunned or frozen. For example, slowed
    /// to 0.5 and not stunned gives 0.5; any stun gives 0.
    /// </summary>
    public float speedAnimation
    {
        get { return ratioSlow * (isStun ? 0 : 1) * (isFreeze ? 0 : 1); }
    }

    /// <summary>
    /// The default tint is white with alpha 0. Dizzy uses colorShock, and freeze overrides dizzy
    /// when both are active.
    /// </summary>
    public Color color
    {
        get
        {
            Color colorShock = new Color(132f, 63, 132, 150f) / 255f;
            Color colorDef = new Color(1, 1, 1, 0);
            Color colorFreeze;
            ColorUtility.TryParseHtmlString("#80EAFF", out colorFreeze);
            colorFreeze.a = 0.5f;
            var result = colorDef;
            if (isDizzy)
            {
                result = colorShock;
            }

            if (isFreeze)
            {
                result = colorFreeze;
            }

            return result;
        }
    }

    #region Slow

    public float ratioSlow
    {
        get { return ratioSlowSave; }
        set
        {
            ratioSlowSave = value;
            character_Control.speedAnimation = speedAnimation;
        }
    }

    /// <summary>
    /// Keeps the strongest (lowest) ratio among overlapping slows until all have expired. For
    /// example, Slow(2, 0.5) then Slow(1, 0.8) gives ratio 0.5; at 1 s the count drops to 1 and the
    /// ratio stays 0.5; at 2 s it resets to 1.
    /// </summary>
    public void Slow(float timeSlow, float ratioSlow)
    {
        if (!Affected) return;
        countSlow++;
        this.ratioSlow = Mathf.Min(this.ratioSlow, ratioSlow);
        Invoke(nameof(EndSlow), timeSlow);
    }

    void EndSlow()
    {
        countSlow--;
        if (countSlow == 0)
        {
            ratioSlow = 1;
        }
    }

    #endregion

    #region Dizzy

    private bool isDizzySave;

    public bool isDizzy
    {
        get { return isDizzySave; }
        set
        {
            isDizzySave = value;
            character_Control.color = color;
        }
    }

    public void Dizzy(float timeDizzy)
    {
        if (!Affected) return;
        countDizzy++;
        isDizzy = true;
        Invoke(nameof(EndDizzy), timeDizzy);
    }

    void EndDizzy()
    {
        countDizzy--;
        isDizzy = countDizzy != 0;
    }

    #endregion

    #region Pain

    public bool isPain { get; set; }

    private GameObject effPain;

    /// <summary>
    /// The pain effect is spawned and attached only on the first application. It sits half a body
    /// size above the center and is scaled to twice sizeBody. Later applications only extend the
    /// duration.
    /// </summary>
    public void Pain(float timePain)
    {
        if (!Affected) return;
        if (!isPain)
        {
            effPain = CallEffect.Call(36);
            effPain.SetActive(true);
            effPain.transform.SetParent(transform);
            effPain.transform.position = character_Control.center.position +
                                         new Vector3(0, character_Control.sizeBody * 0.5f, -0.01f);
            effPain.transform.localScale = Vector3.one * character_Control.sizeBody * 2;
        }

        countPain++;
        isPain = true;
        Invoke(nameof(EndPain), timePain);
    }

    void EndPain()
    {
        countPain--;
        isPain = countPain != 0;
        if (!isPain)
        {
            effPain.SetActive(false);
        }
    }

    #endregion

    #region Stun

    private bool isStunSave;
    private GameObject effStun;

    public bool isStun
    {
        get { return isStunSave; }
        set
        {
            isStunSave = value;
            character_Control.speedAnimation = speedAnimation;
        }
    }

    /// <summary>
    /// Like Pain, this spawns its effect once. Setting isStun also pushes an animation speed of 0.
    /// </summary>
    public void Stun(float timeStun)
    {
        if (!Affected) return;
        if (!isStun)
        {
            effStun = CallEffect.Call(23);
            effStun.SetActive(true);
            effStun.transform.SetParent(transform);
            effStun.transform.position = character_Control.center.position +
                                         new Vector3(0, character_Control.sizeBody * 0.5f, -0.01f);
            effStun.transform.localScale = Vector3.one * character_Control.sizeBody * 2;
        }

        countStun++;
        isStun = true;
        Invoke(nameof(EndStun), timeStun);
    }

    void EndStun()
    {
        countStun--;
        isStun = countStun != 0;
        if (!isStun)
        {
            effStun.SetActive(false);
        }
    }

    #endregion

    #region Freeze

    private bool isFreezeSave;

    public bool isFreeze
    {
        get { return isFreezeSave; }
        set
        {
            isFreezeSave = value;
            character_Control.speedAnimation = speedAnimation;
            character_Control.color = color;
        }
    }

    /// <summary>
    /// Setting isFreeze pushes both animation speed 0 and the freeze tint.
    /// </summary>
    public void Freeze(float timeFreeze)
    {
        if (!Affected) return;
        countFreeze++;
        isFreeze = true;
        Invoke(nameof(EndFreeze), timeFreeze);
    }

    void EndFreeze()
    {
        countFreeze--;
        isFreeze = countFreeze != 0;
    }

    #endregion

    #region Burn

    /// <summary>
    /// Burn ignores Affected. Each call also starts its own damage-over-time coroutine, so
    /// overlapping burns stack their damage while sharing one visual effect.
    /// </summary>
    public void Burn(float loss, float timeBurn, GameObject attacker)
    {
        if (!isBurn)
        {
            effBurn = CallEffect.Call(33);
            effBurn.SetActive(true);
            effBurn.transform.SetParent(transform);
            effBurn.transform.position = character_Control.center.position + new Vector3(0, 0, -0.1f);
            effBurn.transform.localScale = Vector3.one * character_Control.sizeBody * 2;
        }

        isBurn = true;
        countBurn++;
        HitRange(loss, timeBurn, attacker);
        Invoke(nameof(EndBurn), timeBurn);
    }

    private bool isBurn;
    private int countBurn;

    void EndBurn()
    {
        countBurn--;
        isBurn = countBurn != 0;
        if (!isBurn)
        {
            effBurn.SetActive(false);
        }
    }

    private GameObject effBurn;

    #endregion

    #region Rope

    public bool IsRope => isRope;

    /// <summary>
    /// On the first application the idle animation plays if the character can move, so it stops
    /// showing a running pose.
    /// </summary>
    public void Rope(float timeRope)
    {
        if (!Affected) return;
        if (!isRope)
        {
            effRope = CallEffect.Call(42);
            effRope.SetActive(true);
            effRope.transform.SetParent(transform);
            effRope.transform.localScale = Vector3.one * character_Control.sizeBody * 1.5f;
            effRope.transform.position = character_Control.center.position + new Vector3(0, 0, -0.1f);

            if (character_Control.canMove)
            {
                character_Control.CallAnimation(stateIdle, true);
            }
        }

        isRope = true;
        countRope++;
        Invoke(nameof(EndRope), timeRope);
    }

    void EndRope()
    {
        countRope--;
        isRope = countRope != 0;
        if (!isRope)
        {
            effRope.SetActive(false);
        }
    }

    private bool isRope;
    private int countRope;
    private GameObject effRope;

    #endregion

    /// <summary>
    /// Starts the periodic damage only if the character is alive at the start. Each tick re-checks
    /// life inside Hit(float).
    /// </summary>
    public void HitRange(float loss, float time, GameObject attacker)
    {
        if (character_Control.isLife())
        {
            StartCoroutine(HitRangeControl(loss, time));
        }
    }

    /// <summary>
    /// Splits the total damage into ticks every 0.2 s, the first one immediately. For example, loss
    /// 10 over 1 s gives 2 per tick. Ticks use Hit(float), so pain's multiplier applies but no hit
    /// effect or onHit fires.
    /// </summary>
    IEnumerator HitRangeControl(float loss, float time)
    {
        loss *= 0.2f / time;
        float t = time;
        while (t > 0)
        {
            Hit(loss);
            t -= 0.2f;
            yield return new WaitForSeconds(0.2f);
        }
    }

    private int countSlow, countDizzy, countPain, countStun, countFreeze;
    private bool isPop;

    /// <summary>
    /// Only one pop text can show at a time. Calls within 2 s of the last accepted one are dropped.
    /// </summary>
    public void PopTextEff(int index)
    {
        if (!isPop)
        {
            isPop = true;
            GameObject gameObject = CallEffect.Call(40);
            gameObject.SetActive(true);
            gameObject.transform.position = character_Control.center.position + new Vector3(0, 0, -0.2f);
            // The object was activated just before, so PopText's Awake has already fetched its
            // SpriteRenderer.
            gameObject.GetComponent<PopText>().SetEfx(index);
            Invoke(nameof(EndPop), 2);
        }
    }

    private void EndPop()
    {
        isPop = false;
    }

    /// <summary>
    /// For each active effect this forces the counter to 1, cancels all pending End calls and runs
    /// End once. The counter then reaches 0, so the flag, visuals and speed return to normal no
    /// matter how many applications were stacked.
    /// </summary>
    public virtual void ResetParam()
    {
        #region Function

        if (ratioSlow != 1)
        {
            countSlow = 1;
            CancelInvoke(nameof(EndSlow));
            EndSlow();
        }

        if (isDizzy)
        {
            countDizzy = 1;
            CancelInvoke(nameof(EndDizzy));
            EndDizzy();
        }

        if (isPain)
        {
            countPain = 1;
            CancelInvoke(nameof(EndPain));
            EndPain();
        }

        if (isStun)
        {
            countStun = 1;
            CancelInvoke(nameof(EndStun));
            EndStun();
        }

        if (isFreeze)
        {
            countFreeze = 1;
            CancelInvoke(nameof(EndFreeze));
            EndFreeze();
        }

        if (isBurn)
        {
            countBurn = 1;
            CancelInvoke(nameof(EndBurn));
            EndBurn();
        }

        if (isRope)
        {
            countRope = 1;
            CancelInvoke(nameof(EndRope));
            EndRope();
        }

        if (isPop)
        {
            CancelInvoke(nameof(EndPop));
            EndPop();
        }

        #endregion

        // Stops burn damage coroutines still running, then drops all hit subscribers.
        StopAllCoroutines();
        onHit = null;
    }
}
