/*
 * Acts as the entry point for a tower plot, forwarding each interface call to the sibling
 * component that owns it: data, building, display, soldiers, hints or hell fire. Its own logic is
 * small: CanBuild and CanHellFire check Active and the tower list, and SellTower refunds a third
 * of cost and then resets every part. All parts must sit on the same GameObject, and calls should
 * come after Awake has fetched them.
 */
using System;
using System.Collections.Generic;
using tower;
using UnityEngine;
namespace towerLand
{
    public class TowerLand : MonoBehaviour, ITowerLand, ITowerLand_Data, iTowerLand_Display, ITowerLand_SoldierData, ITowerLand_HellFire
    {
        private TowerLand_BuildTower towerLand_BuildTower;
        private TowerLand_Data towerLand_Data;
        private TowerLand_Display towerLand_Display;
        private TowerLand_SoldierData towerLand_SoldierData;
        private TowerLand_HellFire towerLand_HellFire;
        private TowerLand_Hint towerLand_Hint;
        /// <summary>
        /// Each part is fetched once. A missing part leaves its field null, and members using it
        /// throw NullReferenceException.
        /// </summary>
        void Awake()
        {
            towerLand_BuildTower = GetComponent<TowerLand_BuildTower>();
            towerLand_Data = GetComponent<TowerLand_Data>();
            towerLand_Display = GetComponent<TowerLand_Display>();
            towerLand_SoldierData = GetComponent<TowerLand_SoldierData>();
            towerLand_Hint = GetComponent<TowerLand_Hint>();
            towerLand_HellFire = GetComponent<TowerLand_HellFire>();
        }
        public GameObject towerLand { get { return gameObject; } }
        public List<ITower> listTower { get { return towerLand_Data.listTower; } }
        /// <summary>
        /// Taken from the data part's postion, not from transform.position.
        /// </summary>
        public Vector3 position { get { return towerLand_Data.postion; } }



        public void DisableTower(float time, int effectIndex)
        {
            towerLand_Data.DisableTower(time, effectIndex);
        }

        public void BuildTower(GameObject tower, float timeBuilding)
        {
            // Only the new tower's TypeTower is checked, and nothing is built when CanBuild fails.
            if (CanBuild(tower.GetComponent<ITower>().TypeTower))
            {
                towerLand_BuildTower.BuildTower(tower, timeBuilding);
            }

        }

        public void HintBuild(TypeTower typeTower, bool hint)
        {
            towerLand_Hint.HintBuild(typeTower, hint);
        }
        public void HintHellFire(bool hint)
        {
            towerLand_Hint.HintHellFire(hint);
        }
        public void HintUpgrade(bool hint)
        {
            towerLand_Hint.HintUpgrade(hint);
        }
        public bool CanBuild(TypeTower typeTower)
        {
            // Needs the plot active and not building, fewer towers than
            // StaticSetup.maxCountCombineTower, and a type not in ListTowerBlock. For example,
            // with a maximum of 2, a plot holding 2 towers refuses.
            return Active && listTower.Count < StaticSetup.maxCountCombineTower && !towerLand_Data.ListTowerBlock.Contains(typeTower);
        }

        #region Ranger
        /// <summary>
        /// The setter writes both the data and display parts, so the stored range and the drawn one
        /// match.
        /// </summary>
        public float ranger { get { return towerLand_Data.ranger; } set { towerLand_Data.ranger = value; towerLand_Display.ranger = value; } }
        public Action<float> onChangeRanger { get { return towerLand_Data.onChangeRanger; } set { towerLand_Data.onChangeRanger = value; } }
        /// <summary>
        /// Write-only, and it reaches the display part alone.
        /// </summary>
        public float nextRanger { set { towerLand_Display.nextRanger = value; } }
        public void ShowRanger(bool show)
        {
            towerLand_Display.ShowRanger(show);
        }

        public void ShowNextRanger(bool show)
        {
            towerLand_Display.ShowNextRanger(show);
        }

        public void ScaleRanger(float r1, float r2)
        {
            towerLand_Display.ScaleRanger(r1, r2);
        }

        #endregion
        public void EnableShadow(bool enable)
        {
            towerLand_Display.EnableShadow(enable);
        }
        #region Soldier

        public void AddSoldier(ISoldier iSoldier)
        {
            towerLand_SoldierData.AddSoldier(iSoldier);
        }


        public void RemoveSoldier(ISoldier iSoldier)
        {
            towerLand_SoldierData.RemoveSoldier(iSoldier);
        }

        public void SelectAllSoldier(bool selected)
        {
            // Selecting the soldiers also shows or hides the range display.
            ShowRanger(selected);
            towerLand_SoldierData.SelectAllSoldier(selected);
        }

        public Vector3 posFlagSoldier { get => towerLand_SoldierData.posFlagSoldier; set => towerLand_SoldierData.posFlagSoldier = value; }
        /// <summary>
        /// True when the soldier part's list holds at least one soldier.
        /// </summary>
        public bool hasSoldier { get => this.towerLand_SoldierData.ListSoldier.Count > 0; }

        #endregion

        public void SellTower()
        {
            // The refund is added before the resets, while cost still holds its value. The data
            // part is reset last, after the towers are destroyed.
            this.gamePlay_Control().Money += costSell;
            towerLand_Display.ResetParam();
            towerLand_SoldierData.ResetParam();
            towerLand_Hint.ResetParam();
            towerLand_BuildTower.DestroyAllTower();
            towerLand_HellFire.ResetParam();
            towerLand_Data.ResetParam();
        }
        public int cost { get { return towerLand_Data.cost; } set { towerLand_Data.cost = value; } }
        /// <summary>
        /// Integer division drops the remainder, e.g. a cost of 100 sells for 33.
        /// </summary>
        public int costSell { get { return cost / 3; } }
        public bool CanHellFire()
        {
            // Needs at least one tower on the plot and the plot Active.
            return listTower.Count > 0 && Active;
        }
        public void HellFire(float timeHellFire)
        {
            towerLand_HellFire.HellFire(timeHellFire);
        }

        public bool isHellFire { get => towerLand_HellFire.isHellFire; }
        /// <summary>
        /// False while a build is in progress even if the data part reports active, which blocks
        /// CanBuild and CanHellFire.
        /// </summary>
        public bool Active { get => towerLand_Data.Active && !towerLand_BuildTower.IsBuilding; }
    }
}
