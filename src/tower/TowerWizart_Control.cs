/*
 * Wizard tower controller that coordinates four helper components. Action starts the display and
 * the support-speed energy cycle. A level change to 4 or 5 starts healing or ghost attacks.
 * DestroyTower resets all four helpers.
 */
using UnityEngine;
namespace tower
{
    public class TowerWizart_Control : TowerAttack_Control
    {
        TowerWizart_Heal towerWizart_Heal;
        TowerWizart_GhostAttack towerWizart_GhostAttack;
        TowerWizart_Display towerWizart_Display;
        TowerWizart_SupportSpeed towerWizart_SupportSpeed;
        protected override void Awake()
        {
            base.Awake();
            towerWizart_Heal = GetComponent<TowerWizart_Heal>();
            towerWizart_GhostAttack = GetComponent<TowerWizart_GhostAttack>();
            towerWizart_Display = GetComponent<TowerWizart_Display>();
            towerWizart_SupportSpeed = GetComponent<TowerWizart_SupportSpeed>();
        }
        public override int Level { 
            get => base.Level;
            set
            {
                // The old level is read before base.Level is changed, because the triggers depend
                // on it.
                int currLevel = Level;
                base.Level = value;
                // Both triggers require the previous level to be 3 or lower. Example: going from 3
                // to 4 calls HealAction once.
                if (currLevel <= 3)
                {
                    if (value == 4)
                    {
                        towerWizart_Heal.HealAction();
                    }
                    if (value == 5)
                    {
                        towerWizart_GhostAttack.GhostAction();
                    }
                }
            }
        }
        public bool HasEnergy => towerWizart_SupportSpeed.HasEnergy;
        public override void Action()
        {
            base.Action();
            towerWizart_Display.Init();
            towerWizart_SupportSpeed.StartAction();
        }
        public override void DestroyTower()
        {
            base.DestroyTower();
            towerWizart_Heal.ResetParam();
            towerWizart_GhostAttack.ResetParam();
            towerWizart_Display.ResetParam();
            towerWizart_SupportSpeed.ResetParam();
        }
    }
}
