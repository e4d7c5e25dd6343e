/*
 * Exposes the wizard tower's HasEnergy flag through ITowerWizart by forwarding it to
 * TowerWizart_Control.
 */
using UnityEngine;
namespace tower
{
    public class TowerWizart_Sub : Tower_Sub, ITowerWizart
    {
        TowerWizart_Control towerWizart_Control;
        protected override void Awake()
        {
            base.Awake();
            towerWizart_Control = GetComponent<TowerWizart_Control>();
        }

        public bool HasEnergy => towerWizart_Control.HasEnergy;
    }
}
