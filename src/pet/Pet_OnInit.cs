/*
 * Starts the configured Spine idle animation through Pet_Control when the pet is initialised.
 */
using Spine.Unity;
using UnityEngine;

namespace pet
{
    public class Pet_OnInit : MonoBehaviour
    {
        [SerializeField][SpineAnimation()]
        private string stateIdle;
        private Pet_Control pet_Control;
        void Awake()
        {
            pet_Control = GetComponent<Pet_Control>();
        }
        public void Init()
        {
            pet_Control.CallAnimation(stateIdle, true);
        }
    }
}
