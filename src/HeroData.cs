/*
 * Hero tuning asset extending army data with a rebirth time, duration and reload times for two
 * skills, and a maximum count for each skill, defaulting to 1.
 */
using UnityEngine;

[CreateAssetMenu(menuName ="Hero/Hero Data")]
public class HeroData : ArmyData
{
    public float timeReborn;
    public float timeSkill1;
    public float timeReloadSkill1;
    public float timeSkill2;
    public float timeReloadSkill2;
    public int countMaxSkill1 = 1;
    public int countMaxSkill2 = 1;
}
