/*
 * Blood bar for a body part: after the percent is set, the bar shows only while health remains and
 * the part is active.
 */
using UnityEngine;

public class DragonBossBodyPart_Display : Character_Display
{
    DragonBossBodyPart_Control dragonBossBodyPart_Control;

    private void Awake()
    {
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    public override void SetPercentBloodBar(float percent)
    {
        base.SetPercentBloodBar(percent);

        ActiveBlood(percent > 0 && dragonBossBodyPart_Control.Active);
    }
}
