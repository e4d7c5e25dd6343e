/*
 * Soldier tower controller that links the base tower control to its squad-handling and
 * soldier-data components. A level change is passed to the soldiers and, above level 1, the squad
 * is refilled. Destroying the tower also destroys the squad. Selection and the move-manager
 * reference are shared through here with TowerSoldier_Sub.
 */
using System.Collections.Generic;
using UnityEngine;
namespace tower
{
    public class TowerSoldier_Control : Tower_Control
    {
        TowerSoldier_Action towerSoldier_Action;
        TowerSoldier_DataSoldier towerSoldier_DataSoldier;
        protected override void Awake()
        {
            base.Awake();
            towerSoldier_Action = GetComponent<TowerSoldier_Action>();
            towerSoldier_DataSoldier = GetComponent<TowerSoldier_DataSoldier>();
        }
        public override int Level
        {
            get => base.Level;
            set
            {
                // Soldier level is set before the refill so that newly created soldiers read the
                // new level.
                towerSoldier_Action.LevelSoldier = value;
                // Level 1 is skipped; at that level the squad is created by Action instead.
                if(value>1)
                {
                    CreateFullSoldier();
                }    
                base.Level = value;
            }
        }
        public void CreateFullSoldier()
        {
            towerSoldier_Action.CreateFullSoldier();
        }
        public SoldierData GetDataSoldierWithLevel(int level) => towerSoldier_DataSoldier.GetDataSoldierWithLevel(level);
        public override void DestroyTower()
        {
            base.DestroyTower();
            towerSoldier_Action.DestroyAllSoldier();
        }
        public List<ISoldier> ListISoldier => towerSoldier_Action.ListISoldier;
        public void SelectSoldier(bool selected)
        {
            for(int i = 0 ; i < ListISoldier.Count ; i++)
            {
                ListISoldier[i].Selected(selected);
            }
        }

        /// <summary>
        /// Written by TowerSoldier_Action each time a soldier is created, and read and written
        /// through TowerSoldier_Sub.
        /// </summary>
        public IAdditionManager iAdditionMoveSoldierManager { get; set; }
    }
}
