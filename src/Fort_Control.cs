/*
 * Acts as the fort's hub. In Awake it finds the fort's data, health, display and death components
 * on its own GameObject, and every hit point change then goes through the Hp setter. Start fills
 * hp to MaxHp from the character data. The setter clamps at zero, starts the death sequence when
 * hp reaches zero while the fort is still alive, stores the value and redraws the blood bar as a
 * fraction of MaxHp.
 */
using UnityEngine;

public class Fort_Control : MonoBehaviour
{
    public CharacterData characterData => fort_Data.characterData;

    public GameObject self => fort_Data.self;

    private Fort_Data fort_Data;

    private Fort_Healthy fort_Healthy;

    private Fort_Display fort_Display;
    private Fort_Die fort_Die;

    public virtual void Awake()
    {
        fort_Data = GetComponent<Fort_Data>();
        fort_Healthy = GetComponent<Fort_Healthy>();
        fort_Display = GetComponent<Fort_Display>();
        fort_Die = GetComponent<Fort_Die>();
    }

    public virtual void Start()
    {
        Hp = MaxHp;
    }


    public bool isLife()
    {
        return fort_Healthy.isLife();
    }

    public void AddEventOnChangeHp(System.Action<float> action)
    {
        fort_Healthy.AddEventOnChangeHp(action);
    }

    public void RemoveEventOnChangeHp(System.Action<float> action)
    {
        fort_Healthy.RemoveEventOnChangeHp(action);
    }

    public void Heal(float hp)
    {
        Hp += hp;
    }

    public bool isCanHeal()
    {
        return Hp < MaxHp;
    }

    public float MaxHp { get { return characterData.maxHp; } }

    public float Hp
    {
        get
        {
            return fort_Healthy.Hp;
        }
        set
        {
            value = Mathf.Max(value, 0);
            // This check runs before fort_Healthy.Hp is stored, so isLife still sees the previous
            // hp.
            if (value == 0 && isLife())
            {
                fort_Die.Die();
            }
            fort_Healthy.Hp = value;
            fort_Display.SetPercentBloodBar(value / MaxHp);
        }
    }


    public void SetSkin(Fort_Display.Skin skin)
    {
        fort_Display.SetSkin(skin);
    }
}
