/*
 * Drives one tower button in the build menu. It loads the tower type's data from Resources (the
 * pooled prefab, icon and cost) and greys the button when the tower is locked or unaffordable.
 * Start loads the data, applies the unlock flag and subscribes SetState to money changes. Active
 * then follows whether cost is less than or equal to money. CreateItem hands out a pooled tower
 * reset to level 1, and the tower charges the cost only when it is actually built.
 */
using System.Collections.Generic;
using UnityEngine;

namespace getTower
{
    public class AdditionTowerManager : MonoBehaviour, IAdditionManager
    {
        [SerializeField]
        int towerIndex;
        [SerializeField]
        Camera cameraView;
        [SerializeField]
        GameObject selectedObj;
        [SerializeField]
        TMPro.TextMeshPro costText;
        [SerializeField]
        SpriteRenderer icon;
        [SerializeField]
        GameObject lockObj;

        GameObject towerSource;
        [SerializeField]
        tower.TypeTower TypeTower;
        public tower.TypeTower typeTower
        {
            get
            {
                return TypeTower;
            }
            set
            {
                // The enum name is the Resources path. Setting the type reloads the prefab, icon
                // and cost, and re-evaluates affordability before the type is stored.
                TowerDatabase data = Resources.Load<TowerDatabase>(value.ToString());
                towerSource = data.towerSource;
                icon.sprite = data.iconGetTower;

                cost = data.dataInit.cost;
                costText.text = cost.ToString();
                SetState(Extension.gamePlay_Control(this).Money);

                TypeTower = value;
            }
        }
        int cost;
        List<GameObject> listTower = new List<GameObject>();
        bool active; bool Active
        {
            get
            {
                return active;
            }
            set
            {
                // The button is white only when it is both affordable and open. Otherwise the text
                // is grey (0.7) and _EffectAmount is set to 1.
                Color faceColor = value && Open ? Color.white : new Color(0.7f, 0.7f, 0.7f);
                costText.faceColor = faceColor;
                icon.material.SetFloat("_EffectAmount", value && Open ? 0 : 1);

                active = value;
            }
        }

        bool open;
        public bool Open
        {
            get
            {
                return open;
            }
            // Shows the lock object while closed and sets the colours from the open flag alone.
            set
            {
                open = value;
                lockObj.SetActive(!Open);

                Color faceColor = value ? Color.white : new Color(0.7f, 0.7f, 0.7f);
                costText.faceColor = faceColor;
                icon.material.SetFloat("_EffectAmount", value ? 0 : 1);
            }
        }
        private void Start()
        {
            ResetParam();
            // Reassigns the serialized type through the setter so its data loads at startup. The
            // Open assignment afterwards applies its own colours.
            typeTower = TypeTower;
            Open = GameSetup.openTowers[towerIndex];
            Extension.gamePlay_Control(this).AddEventOnChangeMoney(SetState);
        }
        public GameObject CreateItem()
        {
            // Reuses a tower from listTower or creates one from towerSource, then resets its level
            // and both extras.
            GameObject towerObj = StaticFunc.PoolingObj(listTower, towerSource);
            towerObj.GetComponent<ITower>().Level = 1;
            towerObj.GetComponent<ITower>().LevelExtra1 = 0;
            towerObj.GetComponent<ITower>().LevelExtra2 = 0;
            // Money is deducted in the build callback, so a created tower that is never built
            // costs nothing.
            towerObj.GetComponent<tower.TowerAddition>().onBuildTower = delegate ()
            {
                Extension.gamePlay_Control(this).Money -= cost;
            };

            towerObj.SetActive(true);
            return towerObj;
        }
        public void Select()
        {
            Extension.map_Sub(this).HintBuildTower(typeTower, true);
            selectedObj.SetActive(true);
        }
        public void ResetParam()
        {
            Extension.map_Sub(this).HintBuildTower(typeTower, false);
            selectedObj.SetActive(false);
        }
        /// <summary>
        /// The button can be taken only when the tower is unlocked and affordable.
        /// </summary>
        public bool CanGet()
        {
            return Open && Active;
        }
        public float zItemMove
        {
            get
            {
                return -1f;
            }
        }
        public Camera cameraMoveObj
        {
            get
            {
                return cameraView;
            }
        }
        public int countTimes
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// For example, with a cost of 70, money of 50 makes the button inactive and money of 70
        /// makes it active.
        /// </summary>
        void SetState(int money)
        {
            Active = cost <= money;
        }
    }
}
