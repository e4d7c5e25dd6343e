/*
 * Positions and fills the upgrade ring around a selected tower land. `Setup` with a land moves the
 * ring above the land's tower stack and shows the move-soldier item only when a soldier tower is
 * present. It also shows one item per tower, with icons from per-type resources, sets the sell
 * price, shows the land's range and parents the ring to the land. `Setup` with null hides the
 * ring, resets its items and detaches it. Upgrade resources and info objects are loaded once per
 * tower type and kept in the two dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Setup : MonoBehaviour
    {
        [HideInInspector] public Dictionary<string, TowerUpgradeInGame> dictionaryTowerUpgradeInGame = new Dictionary<string, TowerUpgradeInGame>();
        [HideInInspector] public Dictionary<string, GameObject> dictionaryShowInfoTowerObj = new Dictionary<string, GameObject>();
        [SerializeField] private GameObject[] allItemUpgrade;
        [SerializeField] private GameObject itemMoveSoldier;
        [SerializeField] private GameObject[] towers;
        [SerializeField] private ItemSellTower itemSellTower;
        private Camera mainCamera;
        private float camSize;

        [SerializeField] private ItemUpgradeTower[] itemUpgradeTowers;

        private ITowerLand iTL;
        void Start()
        {
            // The ring starts hidden. The camera size recorded here is the reference for scaling
            // in `Setup`.
            gameObject.SetActive(false);
            mainCamera = CameraManager.GetCamera("main");
            camSize = mainCamera.orthographicSize;
            Open(true);
        }

        public void Open(bool open)
        {
            // Upgrade items open only when both the caller and `GameSetup.openUpgrade` allow it.
            open = open && GameSetup.openUpgrade;
            for(int i = 0; i < itemUpgradeTowers.Length; i++)
            {
                itemUpgradeTowers[i].Open(open);
            }
        }

        public ITowerLand iTowerLand
        {
            get
            {
                return iTL;
            }
        }

        public void Setup(ITowerLand iTowerLand)
        {
            // The range of the previously selected land is hidden first, whether the new land is
            // null or not.
            if (iTL != null)
            {
                iTL.ShowRanger(false);
            }
            if (iTowerLand != null)
            {
                SetPosition(iTowerLand);
                ActiveMoveSoldier(iTowerLand);
                ActiveTower(iTowerLand);
                SetPriceTower(iTowerLand);
                iTowerLand.ShowRanger(true);
                transform.SetParent(iTowerLand.towerLand.transform);
                // Scales with camera zoom to keep the same size on screen; a reference size of 5
                // and a current size of 7.5 give a scale of 1.5.
                transform.localScale = Vector3.one * mainCamera.orthographicSize / camSize;
            }
            SetActive(iTowerLand != null);
            if (iTowerLand == null)
            {
                Reset();
                transform.SetParent(null);
            }
            // Stored last, so the next call can hide this land's range.
            iTL = iTowerLand;
        }

        private void SetPosition(ITowerLand iTowerLand)
        {
            // Raised by half the stack height; three towers lift it 1.5 tower heights above the
            // land position, at a fixed z of -20.
            Vector3 pos = iTowerLand.position + new Vector3(0, (iTowerLand.listTower.Count / 2f) * StaticSetup.towerHeight);
            pos.z = -20;
            transform.position = pos;
        }

        private void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        private void Reset()
        {
            for(int i = 0;i < allItemUpgrade.Length;i++)
            {
                allItemUpgrade[i].GetComponent<IItemUpgradeTower>().Reset();
            }
        }

        /// <summary>
        /// Check tower is soldier
        /// </summary>
        /// <param name="iTowerLand"></param>
        private void ActiveMoveSoldier(ITowerLand iTowerLand)
        {
            // `FindIndex` returns -1 when no tower is of the soldier type, which hides the item.
            itemMoveSoldier.SetActive(iTowerLand.listTower.FindIndex(x => x.TypeTower == tower.TypeTower.towerSoldier) != -1);
        }

        private void ActiveTower(ITowerLand iTowerLand)
        {
            for(int i = 0;i < towers.Length; i++)
            {
                // Slots beyond the land's tower count are hidden; a land with two towers shows
                // `towers[0]` and `towers[1]`.
                towers[i].SetActive(i < iTowerLand.listTower.Count);
                if(i < iTowerLand.listTower.Count)
                {
                    // The type's resources must be loaded before the dictionary lookup on the next
                    // line, which would throw for a type not seen before.
                    GetResourceTower(iTowerLand.listTower[i]);
                    towers[i].GetComponent<ItemUpgradeTowerNormal>().Setup(iTowerLand.listTower[i],dictionaryTowerUpgradeInGame[iTowerLand.listTower[i].TypeTower.ToString()].iconNormal);
                }
            }
        }

        private void SetPriceTower(ITowerLand iTowerLand)
        {
            itemSellTower.Setup(iTowerLand.costSell);
        }

        private void GetResourceTower(ITower iTower)
        {
            if(!dictionaryTowerUpgradeInGame.ContainsKey(iTower.TypeTower.ToString()))
            {
                // Loaded from Resources by the type name. The info object is created once per type
                // and stays inactive until shown elsewhere.
                TowerUpgradeInGame ghostUpgrade = Resources.Load<TowerUpgradeInGame>(iTower.TypeTower.ToString());
                dictionaryTowerUpgradeInGame.Add(iTower.TypeTower.ToString(), ghostUpgrade);
                dictionaryShowInfoTowerObj.Add(iTower.TypeTower.ToString(), Instantiate(ghostUpgrade.showInfObj));
                dictionaryShowInfoTowerObj[iTower.TypeTower.ToString()].SetActive(false);
            }
        }
    }
}
