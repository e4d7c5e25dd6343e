/*
 * Exposes the fort's data and health interfaces on the GameObject that holds Fort_Control and
 * forwards each member to it. Code that looks up ICharacter_Data or ICharacter_Healthy here
 * reaches the same hp and data as the fort parts. Awake must have run before any member is used.
 */
using UnityEngine;

public class Fort_Sub : MonoBehaviour, ICharacter_Data, ICharacter_Healthy
{
    private Fort_Control fort_Control;

    public virtual void Awake()
    {
        fort_Control = GetComponent<Fort_Control>();
    }

    public CharacterData characterData => fort_Control.characterData;

    public GameObject self => fort_Control.self;

    public bool isLife()
    {
        return fort_Control.isLife();
    }

    public void AddEventOnChangeHp(System.Action<float> action)
    {
        fort_Control.AddEventOnChangeHp(action);
    }

    public void RemoveEventOnChangeHp(System.Action<float> action)
    {
        fort_Control.RemoveEventOnChangeHp(action);
    }

    public void Heal(float hp)
    {
        fort_Control.Heal(hp);
    }

    public bool isCanHeal()
    {
        return fort_Control.isCanHeal();
    }

    public float MaxHp => fort_Control.MaxHp;

    public float Hp => fort_Control.Hp;
}
