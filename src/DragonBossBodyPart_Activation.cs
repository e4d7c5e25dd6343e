/*
 * Gates a body part behind its sub parts. The collider and blood bar turn on only when Active is
 * set true and no listed part is alive, while the getter still returns the raw value that was set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonBossBodyPart_Activation : MonoBehaviour
{
    [SerializeField]
    private List<DragonBossBodyPart_Control> parts;

    private DragonBossBodyPart_Control dragonBossBodyPart_Control;

    private BoxCollider2D boxCollider;

    private void Awake()
    {
        boxCollider = GetComponent<BoxCollider2D>();
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    bool active;

    public bool Active
    {
        get
        {
            return active;
        }
        set
        {
            int subIndex = parts.FindIndex(x => x.isLife());

            active = value && (parts.Count == 0 || subIndex == -1);

            dragonBossBodyPart_Control.ActiveBlood(active && dragonBossBodyPart_Control.isLife());

            boxCollider.enabled = active;

            // Overwrites the gated result, so Active reports the requested value rather than
            // whether the collider was enabled.
            active = value;
        }
    }
}
