/*
 * Lets a fort part act as ICharacter_Healthy by forwarding each member to the shared Fort_Control.
 * Damage, healing and hp listeners on any part therefore all touch one pool of hit points. It
 * needs a FortPart_Control on the same GameObject whose fort_Control is assigned.
 */
using UnityEngine;

public class FortPart_Healthy : MonoBehaviour, ICharacter_Healthy
{
    private FortPart_Control fortPart_Control;

    private void Awake()
    {
        fortPart_Control = GetComponent<FortPart_Control>();
    }

    public float MaxHp => fortPart_Control.fort_Control.MaxHp;

    public float Hp => fortPart_Control.fort_Control.Hp;

    public void AddEventOnChangeHp(System.Action<float> action)
    {
        fortPart_Control.fort_Control.AddEventOnChangeHp(action);
    }

    public void Heal(float hp)
    {
        fortPart_Control.fort_Control.Heal(hp);
    }

    public bool isCanHeal()
    {
        return fortPart_Control.fort_Control.isCanHeal();
    }

    public bool isLife()
    {
        return fortPart_Control.fort_Control.isLife();
    }

    public void RemoveEventOnChangeHp(System.Action<float> action)
    {
        fortPart_Control.fort_Control.RemoveEventOnChangeHp(action);
    }
}
