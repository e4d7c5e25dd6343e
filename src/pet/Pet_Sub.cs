/*
 * IPet face of a pet: it forwards range display, the UI control link and a random voice to
 * Pet_Control, which passes them on to Pet_Data or the range display.
 */
using UnityEngine;

namespace pet
{
    public class Pet_Sub : Army_Sub, IPet
    {
        private Pet_Control pet_Control;
        protected override void Awake()
        {
            base.Awake();
            pet_Control = GetComponent<Pet_Control>();
        }
        public void ShowRanger( bool show)
        {
            pet_Control.ShowRanger(show);
        }
        public PetUI_Control petUI_Control { get => pet_Control.petUI_Control; set => pet_Control.petUI_Control = value; }
        public string voice => pet_Control.voice;
    }
}
