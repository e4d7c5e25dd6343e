/*
 * Hellfire for a soldier tower. After the base effect it refills the squad, then gives every
 * soldier a hellfire shield for the given time and heals it by its full MaxHp.
 */
using System.Collections.Generic;
namespace tower
{
    public class TowerSoldier_HellFire : Tower_HellFire
    {
        TowerSoldier_Control towerSoldier_Control;
        protected override void Awake()
        {
            base.Awake();
            towerSoldier_Control = GetComponent<TowerSoldier_Control>();
        }
        public override void HellFire(float timeHellFire, int index)
        {
            base.HellFire(timeHellFire, index);
            // The refill runs first so that soldiers created now also get the shield and heal.
            towerSoldier_Control.CreateFullSoldier();
            List<ISoldier> listISoldier = towerSoldier_Control.ListISoldier;
            for (int i = 0; i < listISoldier.Count; i++)
            {
                listISoldier[i].CallShieldHellFire(timeHellFire);
                listISoldier[i].Heal(listISoldier[i].MaxHp);
            }
        }
    }
}
