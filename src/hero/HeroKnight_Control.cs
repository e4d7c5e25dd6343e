/*
 * Knight control that zeroes incoming damage while HeroKnight_Skill1's shield is up. The base Hit
 * still runs, with the zero. isSkill1 exposes the same shield flag to the attack code.
 */
using UnityEngine;


namespace hero
{
    public class HeroKnight_Control : Hero_Control
    {
        HeroKnight_Skill1 heroKnight_Skill1;
        protected override void Awake()
        {
            base.Awake();
            heroKnight_Skill1 = GetComponent<HeroKnight_Skill1>();
        }

        public override void Hit(float loss, GameObject attacker, float timeAttack)
        {
            if (heroKnight_Skill1.IsShield)
            {
                loss = 0;
            }
            base.Hit(loss, attacker, timeAttack);
        }

        public bool isSkill1
        {
            get
            {
                return heroKnight_Skill1.IsShield;
            }
        }
    }
}
