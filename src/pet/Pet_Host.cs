/*
 * Keeps a pet beside its hero. Each frame it compares the hero's stand point, shifted half a unit
 * on x, with the last one saved, and on a change restarts a 0.6 second delayed move. Attacking
 * stays off until the pet arrives. Setting host also copies the hero's move speed into the pet.
 */
using hero;
using UnityEngine;

namespace pet
{
    public class Pet_Host : MonoBehaviour
    {
        private IHero iHero;
        Vector3 posFlagSave = Vector3.zero;
        private Pet_Control pet_Control;

        public GameObject host
        {
            set
            {
                iHero = value.GetComponent<IHero>();
                pet_Control.armyData.speedMove = iHero.heroData.speedMove;
            }
        }
        Vector3 posFlag
        {
            get
            {
                Vector3 pos = iHero.posStand + new Vector3(0.5f, 0);
                pos.z = pos.y;
                return pos;
            }
        }

        private void Awake()
        {
            pet_Control = GetComponent<Pet_Control>();
        }
        void Update()
        {
            if( iHero != null)
            if (posFlagSave != posFlag)
            {
                posFlagSave = posFlag;
                // Cancelling first means a hero that keeps moving keeps pushing the move back, so
                // the pet sets off 0.6 s after the hero stops.
                CancelInvoke("MoveDelay");
                Invoke("MoveDelay", 0.6f);
            }
        }
        void MoveDelay()
        {
            // If the pet cannot be controlled at that moment, the move is dropped. It is tried
            // again only when posFlag changes.
            if (pet_Control.canControl)
            {
                pet_Control.SetCanAttack(false);
                pet_Control.posStand = pet_Control.MoveTo(posFlag, (bool a) =>
                {
                    pet_Control.SetCanAttack(true);
                });
            }
        }
    }
}
