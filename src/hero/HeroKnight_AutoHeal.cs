/*
 * Auto-heal whose amount is multiplied by ratioHeal (5) once skill slot 2 is above level 13. For
 * example, a base heal of 40 becomes 200.
 */
using UnityEngine;


namespace hero
{
    public class HeroKnight_AutoHeal : Hero_AutoHeal
    {
        float ratioHeal = 5;
        bool isIntrinsic3
        {
            get
            {
                return hero_Control.GetLevelSkill(2) > 13;
            }
        }
        protected override float damageHeal
        {
            get
            {
                return base.damageHeal * (isIntrinsic3 ? ratioHeal : 1);
            }
        }
    }
}
