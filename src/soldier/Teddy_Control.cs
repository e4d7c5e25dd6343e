/*
 * Soldier whose lifetime is timed by Teddy_Life. Life starts the timer, and destroying the
 * character cancels any pending expiry.
 */
using UnityEngine;

namespace soldier
{
    public class Teddy_Control : Soldier_Control
    {
        private Teddy_Life teddy_Life;

        protected override void Awake()
        {
            base.Awake();

            teddy_Life = GetComponent<Teddy_Life>();
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();

            // Cancelling here stops the timed destroy from firing again on a pooled or revived
            // teddy.
            teddy_Life.ResetParam();
        }

        internal void Life()
        {
            teddy_Life.Init();
        }
    }
}
