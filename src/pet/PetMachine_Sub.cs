/*
 * Public IPet_Host entry point. Sethost passes the host object to PetMachine_Control, which hands
 * it on to Pet_Host.
 */
using UnityEngine;

namespace pet
{
    public class PetMachine_Sub : Pet_Sub, IPet_Host
    {
        private PetMachine_Control petMachine_Control;
        protected override void Awake()
        {
            base.Awake();
            petMachine_Control = GetComponent<PetMachine_Control>();
        }
        public void Sethost(GameObject host)
        {
            petMachine_Control.host = host;
        }
    }
}
