/*
 * Base for the main tower's behaviour. Init does nothing here and can be overridden, and ranger
 * reads the tower's current range.
 */
using System;
using towerLand;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain_Action : MonoBehaviour
    {
        protected TowerMain towerMain;

        private void Awake()
        {
            towerMain = GetComponent<TowerMain>();
        }

        public virtual void Init()
        {
        }

        protected float ranger => towerMain.ranger;
    }
}
