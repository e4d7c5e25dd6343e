/*
 * Sets up a map army unit: Awake caches its Army_Control, then Init resets its level to 1 and
 * places it at the given stand point.
 */
using UnityEngine;

public class ArmyInMap_Init : CharacterInMap_Init
{
    Army_Control army_Control;

    protected override void Awake()
    {
        base.Awake();

        army_Control = GetComponent<Army_Control>();
    }

    public virtual void Init(Vector3 pos)
    {
        base.Init();

        army_Control.Level = 1;

        army_Control.posStand = pos;

        transform.position = pos;
    }
}
