/*
 * Exposes the soldier tower's soldier data, selection and move-manager reference through the
 * ITowerSoldier and ITowerSoldier_DataSoldier interfaces. Every member forwards to
 * TowerSoldier_Control.
 */
using UnityEngine;
namespace tower
{
    public class TowerSoldier_Sub : Tower_Sub, ITowerSoldier, ITowerSoldier_DataSoldier
    {
        TowerSoldier_Control towerSoldier_Control;
        protected override void Awake()
        {
            base.Awake();
            towerSoldier_Control = GetComponent<TowerSoldier_Control>();
        }
        public SoldierData GetDataSoldierWithLevel(int level) => towerSoldier_Control.GetDataSoldierWithLevel(level);
        public void SelectSoldier(bool selected)
        {
            towerSoldier_Control.SelectSoldier(selected);
        }
        public IAdditionManager iAdditionMoveSoldierManager { get => towerSoldier_Control.iAdditionMoveSoldierManager; set => towerSoldier_Control.iAdditionMoveSoldierManager = value; }
    } 
}
