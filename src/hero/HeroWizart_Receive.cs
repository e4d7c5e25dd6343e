/*
 * Damage intake that zeroes any hit taken while the wizard is teleporting or its Hero_Control
 * reports a skill in use. base.Hit still runs with the zero.
 */
using UnityEngine;


namespace hero
{
    public class HeroWizart_Receive : Hero_Receive
    {

        HeroWizart_Control heroWizart_Control;

        protected override void Awake()
        {
            base.Awake();
            heroWizart_Control = GetComponent<HeroWizart_Control>();
        }

        protected override void Hit(float loss)
        {
            if (heroWizart_Control.isTele || hero_Control.IsUseSkill)
            {
                loss = 0;
            }

            base.Hit(loss);
        }
    }
}
