/*
 * Pet layer over Army_Control that fetches its data, init and range-display components. Init runs
 * the base setup, then the idle animation through Pet_OnInit, then sets the range display from
 * armyData. Voice, UI control and pet type are read from Pet_Data.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

namespace pet
{
    public class Pet_Control : Army_Control
    {
        private Pet_OnInit pet_OnInit;
        private Pet_Data pet_Data;
        private Character_ShowRanger character_ShowRanger;
        protected override void Awake()
        {
            base.Awake();
            pet_Data = GetComponent<Pet_Data>();
            pet_OnInit = GetComponent<Pet_OnInit>();
            character_ShowRanger = GetComponent<Character_ShowRanger>();
        }
        public override void Init()
        {
            base.Init();
            this.pet_OnInit.Init();
            character_ShowRanger.SetRanger(this.armyData.ranger);
        }
        public void ShowRanger(bool show)
        {
            this.character_ShowRanger.ShowRanger(show);
        }
        public string voice => pet_Data.voice;
        public PetUI_Control petUI_Control { get => pet_Data.petUI_Control; set => pet_Data.petUI_Control = value; }
        public TypePet typePet => pet_Data.typePet;
    }

}
