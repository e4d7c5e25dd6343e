/*
 * Soldier character control that extends Army_Control with display and data components. Setting
 * Level also refills Hp to MaxHp and updates the shown skill. DestroyCharacter clears the
 * selection and resets the display.
 */
using UnityEngine;

namespace soldier
{
    public class Soldier_Control : Army_Control
    {
        Soldier_Display soldier_Display;
        Soldier_Data soldier_Data;

        protected override void Awake()
        {
            base.Awake();
            soldier_Display = GetComponent<Soldier_Display>();
            soldier_Data = GetComponent<Soldier_Data>();
        }

        public override int Level
        {
            get
            {
                return base.Level;
            }

            set
            {
                base.Level = value;
                // Hp is set after base.Level is stored, so it takes MaxHp as read after the
                // change.
                Hp = MaxHp;

                soldier_Display.SetSkill(value);
            }
        }

        public void Selected(bool selected)
        {
            soldier_Display.Selected(selected);
        }

        /// <summary>
        /// iTowerLand and iTowerSoldier are stored on Soldier_Data, so their values live on that
        /// component rather than here.
        /// </summary>
        public ITowerLand iTowerLand
        {
            get { return soldier_Data.iTowerLand; }
            set { soldier_Data.iTowerLand = value; }
        }

        public ITowerSoldier iTowerSoldier
        {
            get { return soldier_Data.iTowerSoldier; }
            set { soldier_Data.iTowerSoldier = value; }
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            Selected(false);
            soldier_Display.ResetParam();
        }

        public void CallShieldHellFire(float time)
        {
            soldier_Display.CallShieldHellFire(time);
        }
    }
}
