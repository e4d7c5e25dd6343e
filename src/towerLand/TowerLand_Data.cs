/*
 * Holds a land plot's shared state: its tower list, accumulated cost, a range with a change
 * callback, and the serialized listTowerBlock types. DisableTower and ResetParam act on every
 * tower in the list at once.
 */
using System;
using System.Collections.Generic;
using tower;
using towerLand;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerLand
{
    public class TowerLand_Data : MonoBehaviour
    {
        [SerializeField] private List<TypeTower> listTowerBlock = new List<TypeTower>();

        #region variable

        public Action<float> onChangeRanger { get; set; }

        private float r;

        public float ranger
        {
            get { return r; }
            set
            {
                // The callback gets the new value before it is stored, so reading ranger inside
                // the callback still yields the old one.
                if (onChangeRanger != null)
                    onChangeRanger(value);
                r = value;
            }
        }

        public List<ITower> listTower { get; set; }

        public Vector3 postion => transform.position;

        #endregion

        public List<TypeTower> ListTowerBlock => listTowerBlock;

        private void Awake()
        {
            // The list is created here, so listTower is null before Awake runs.
            listTower = new List<ITower>();
        }

        public void DisableTower(float time, int effexIndex)
        {
            for (var i = 0; i < listTower.Count; i++)
            {
                listTower[i].effectLockIndex = effexIndex;
                listTower[i].DisableTower(time);
            }
        }

        public void ResetParam()
        {
            // This goes through the setter, so onChangeRanger fires with 0.
            ranger = 0;
            listTower.Clear();
            cost = 0;
        }

        public int cost { get; set; }

        /// <summary>
        /// True when no tower is inactive, which includes an empty list.
        /// </summary>
        public bool Active => listTower.FindIndex(x => !x.active) == -1;
    }
}
