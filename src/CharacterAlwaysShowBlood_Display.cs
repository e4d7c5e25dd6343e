/*
 * Keeps the health bar visible at full health too, hiding it only at zero or below.
 */
using UnityEngine;

public class CharacterAlwaysShowBlood_Display : Character_Display
{
    public override void SetPercentBloodBar(float percent)
    {
        base.SetPercentBloodBar(percent);

        ActiveBlood(percent > 0);
    }
}
