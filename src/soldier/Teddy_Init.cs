/*
 * Spawn setup for the teddy soldier. After the base initialization it starts the lifetime timer.
 */
using UnityEngine;

namespace soldier
{
    public class Teddy_Init : ArmyInMap_Init
    {
        private Teddy_Control teddy_Control;

        protected override void Awake()
        {
            base.Awake();

            teddy_Control = GetComponent<Teddy_Control>();
        }

        public override void Init(Vector3 pos)
        {
            base.Init(pos);

            teddy_Control.Life();
        }
    }
}
