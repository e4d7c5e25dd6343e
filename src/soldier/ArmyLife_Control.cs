/*
 * Army control that also drives a Character_Life component: Life starts it, and DestroyCharacter
 * resets it after the base teardown.
 */
using soldier;
using UnityEngine;

namespace soldier
{
    public class ArmyLife_Control : Army_Control
    {
        private Character_Life character_Life;

        protected override void Awake()
        {
            base.Awake();
            character_Life = GetComponent<Character_Life>();
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            character_Life.ResetParam();
        }

        internal void Life()
        {
            character_Life.Init();
        }
    }
}
