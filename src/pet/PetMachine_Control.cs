/*
 * Pet control that also fetches Pet_Host, so a host object can be set through a write-only
 * property that forwards to it.
 */
using UnityEngine;

namespace pet
{
    public class PetMachine_Control : Pet_Control
    {
        private Pet_Host petMachine_Host;
        private PetMachine_Attack petMachine_Attack;

        protected override void Awake()
        {
            base.Awake();
            petMachine_Host = GetComponent<Pet_Host>();
            petMachine_Attack = GetComponent<PetMachine_Attack>();
        }
        public GameObject host { set => petMachine_Host.host = value; }
    }
}
