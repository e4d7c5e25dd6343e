/*
 * Adds the rune heal bonus from the Hero_Control found in Awake to the inherited auto-heal amount.
 */
using UnityEngine;

namespace hero
{
    public class Hero_AutoHeal : Army_AutoHeal {
        protected Hero_Control hero_Control = null;

        protected override void Awake() {
            base.Awake();
            hero_Control = GetComponent<Hero_Control>();
        }

        protected override float damageHeal => base.damageHeal + hero_Control.RuneData.Heal;
    }
}
