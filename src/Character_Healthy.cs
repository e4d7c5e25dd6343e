/*
 * Stores a character's hit points and tells listeners the new value as a fraction of the maximum
 * each time Hp is assigned.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

public class Character_Healthy : MonoBehaviour
{
    private Character_Control character_Control;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    Action<float> onChangeHp;
    float hp;
    public float Hp
    {
        get
        {
            return hp;
        }
        // Listeners get value / MaxHp before the field changes. For example, setting 30 with MaxHp
        // 120 reports 0.25. There is no clamping, so overheal or negative values pass through
        // unchanged.
        set
        {
            if (onChangeHp != null)
            {
                onChangeHp(value / character_Control.MaxHp);
            }

            hp = value;
        }
    }

    /// <summary>
    /// A character counts as alive only while Hp is strictly positive, so exactly 0 means dead.
    /// </summary>
    public bool isLife()
    {
        return Hp > 0;
    }

    /// <summary>
    /// Skips an action already in the invocation list; delegates are equal when they share method
    /// and target. This stops one listener from being notified twice.
    /// </summary>
    public void AddEventOnChangeHp(Action<float> action)
    {
        if (onChangeHp != null)
        {
            if (!(new List<Delegate>(onChangeHp.GetInvocationList())).Contains(action))
            {
                onChangeHp += action;
            }
        }
        else
        {
            onChangeHp += action;
        }
    }

    public void RemoveEventOnChangeHp(Action<float> action)
    {
        onChangeHp -= action;
    }
}
