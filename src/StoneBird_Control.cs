/*
 * Character control for the stone bird that ties together its data, action and activation
 * components. Init clones the data first, then sets Hp to MaxHp and subscribes action and
 * activation to wave calls. IsActive and IsTransform pass through to the activation component.
 */
using UnityEngine;

public class StoneBird_Control : Character_Control
{
    StoneBird_Data stoneBird_Data;
    StoneBird_Action stoneBird_Action;
    StoneBird_Activation stoneBird_Activation;

    protected override void Awake()
    {
        base.Awake();
        stoneBird_Data = GetComponent<StoneBird_Data>();
        stoneBird_Action = GetComponent<StoneBird_Action>();
        stoneBird_Activation = GetComponent<StoneBird_Activation>();
    }

    public override void Init()
    {
        base.Init();
        stoneBird_Data.Init();
        Hp = MaxHp;
        stoneBird_Action.Init();
        stoneBird_Activation.Init();
    }

    public void ReloadWaitAttack()
    {
        stoneBird_Action.ReloadWaitAttack();
    }

    public bool IsActive
    {
        get { return stoneBird_Activation.IsActive; }
    }

    public bool IsTransform
    {
        get { return stoneBird_Activation.IsTransform; }
    }
}
