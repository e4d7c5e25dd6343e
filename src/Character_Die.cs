/*
 * Base death behaviour: runs the callbacks registered for death and plays the death sound.
 * Subclasses extend CallDie.
 */
using System;
using UnityEngine;

public class Character_Die : MonoBehaviour
{
    [SerializeField] private string soundDie;
    protected Character_Control character_Control;

    protected virtual void Awake()
    {
        character_Control = GetComponent<Character_Control>();
    }

    protected virtual void Start()
    {
    }

    /// <summary>
    /// Multicast callback. AddEventOnDie appends to it and does not check for duplicates, so
    /// registering the same action twice runs it twice.
    /// </summary>
    private Action eventOnDie;

    public void AddEventOnDie(Action action)
    {
        eventOnDie += action;
    }

    /// <summary>
    /// Clears every death subscriber and restores a white tint, so a reused character starts with
    /// no leftover handlers.
    /// </summary>
    public void ResetParam()
    {
        eventOnDie = null;
        character_Control.mainColor = Color.white;
    }

    public virtual void CallDie()
    {
        if (eventOnDie != null)
        {
            eventOnDie();
        }

        AudioManager.PlaySoundStatic(soundDie);
    }
}
