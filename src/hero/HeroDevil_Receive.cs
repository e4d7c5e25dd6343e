using UnityEngine;

namespace hero {
    public class HeroDevil_Receive : Hero_Receive
    {
        HeroDevil_Control heroDevil_Control = null;

        protected override void Awake()
        {
            base.Awake();
            heroDevil_Control = GetComponent<HeroDevil_Control>();
        }

        /// <summary>
        /// Counter-attack applies once skill 2 is past level 13 and an attacker exists.
        /// </summary>
        bool hasIntrinsic2 => heroDevil_Control.GetLevelSkill(2) > 13;
        float ratioCounter => 0.1f;

        public override void Hit(float loss, GameObject attacker, float timeAttack)
        {
            // The base call runs first, including any rune prevention.
            base.Hit(loss, attacker, timeAttack);
            if (attacker && hasIntrinsic2)
            {
                var receive = attacker.GetComponent<ICharacter_Receive>();
                // Sends back 10 percent of the incoming loss as a hit from this hero.
                receive?.Hit(loss * ratioCounter, gameObject, 0);
            }
        }
    }
}
