/*
 * Wizard control that forwards the teleport state from HeroWizart_Movement, blocks movement while
 * teleporting, and clears that state when the character is destroyed.
 */
using UnityEngine;


namespace hero
{
    public class HeroWizart_Control : Hero_Control
    {

        HeroWizart_Movement heroWizart_Movement;
        protected override void Awake()
        {
            base.Awake();
            heroWizart_Movement = GetComponent<HeroWizart_Movement>();
        }

        public override bool canMove
        {
            get
            {
                return base.canMove && !isTele;
            }
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            // Clears the teleport flag, so a reused character does not start with movement
            // blocked.
            heroWizart_Movement.ResetParam();
        }

        public bool isTele
        {
            get
            {
                return heroWizart_Movement.isTele;
            }
        }
    }
}
