/*
 * When a body part dies, this runs the usual character death and then reports this part's body
 * type to dragonBoss_Control.SetDieBody.
 */
using UnityEngine;

public class DragonBossBodyPart_Die : Character_Die
{
    [SerializeField]
    private DragonBoss_Control dragonBoss_Control;

    [SerializeField]
    private DragonBoss_BodyManager.BodyType bodyType;

    DragonBossBodyPart_Control dragonBossBodyPart_Control;

    protected override void Awake()
    {
        base.Awake();

        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    public override void CallDie()
    {
        base.CallDie();

        dragonBoss_Control.SetDieBody(bodyType);
    }
}
