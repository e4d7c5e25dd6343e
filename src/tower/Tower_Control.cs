/*
 * Central tower component that ties the sibling parts together. Awake caches the data, action,
 * display, hell-fire and activation components on the same object. Other code reaches them through
 * this class: data properties pass through to Tower_Data, and active both stores the flag and
 * updates the lock display. The Level setter is the one place that loads level data and widens the
 * land's range. Subclasses override Level, DestroyTower and HellFire to add behaviour around these
 * base steps.
 */
using UnityEngine;

namespace tower {
    public class Tower_Control : MonoBehaviour {

        #region hidden

        private Tower_Data tower_Data;
        private Tower_Action tower_Action;
        private Tower_Display tower_Display;
        private Tower_HellFire tower_HellFire;
        private Tower_Activation tower_Activation;
        #endregion

        #region main

        #region func
        /// <summary>
        /// Later accessors assume each of these components exists on the same GameObject. Subclass
        /// overrides call this first.
        /// </summary>
        protected virtual void Awake () {
            tower_Data = GetComponent<Tower_Data> ();
            tower_Action = GetComponent<Tower_Action> ();
            tower_Display = GetComponent<Tower_Display> ();
            tower_HellFire = GetComponent<Tower_HellFire> ();
            tower_Activation = GetComponent<Tower_Activation> ();
        }

        #endregion

        #region tower_Data

        public ITowerLand iTowerLand {
            get {
                return tower_Data.iTowerLand;
            }
            set {
                tower_Data.iTowerLand = value;
            }
        }
        public TypeTower TypeTower {
            get {
                return tower_Data.TypeTower;
            }
        }
        public TowerData GetDataWithLevel (int level) {
            return tower_Data.GetDataWithLevel (level);
        }
        public TowerData towerData {
            get {
                return tower_Data.towerData;
            }
        }
        /// <summary>
        /// The display is switched for any value. Data, land range and the stored level change only
        /// for levels above 0.
        /// </summary>
        public virtual int Level {
            get {
                return tower_Data.Level;
            }
            set {
                // Level 0 selects the first display object but leaves the data and the stored
                // level unchanged.
                tower_Display.SetTowerWithLevel (value);
                if (value > 0) {
                    tower_Data.towerData = GetDataWithLevel (value);
                    if (this.iTowerLand != null) {
                        // The land's range only ever grows here. For example, a land at 3 keeps 3
                        // even when the new level's range is 2.5.
                        this.iTowerLand.ranger = this.iTowerLand.ranger > towerData.ranger ? this.iTowerLand.ranger : towerData.ranger;
                    }
                    // Stored last, so while this setter runs, Level still reads the previous
                    // value. TowerCannon_Control relies on this by reading the old level before
                    // calling base.
                    tower_Data.Level = value;
                }
            }
        }
        public int LevelExtra1 {
            get {
                return tower_Data.LevelExtra1;
            }
            set {
                tower_Data.LevelExtra1 = value;
            }
        }
        public int LevelExtra2 {
            get {
                return tower_Data.LevelExtra2;
            }
            set {
                tower_Data.LevelExtra2 = value;
            }
        }
        public int LevelInit {
            get {
                return tower_Data.LevelInit;
            }
        }

        #endregion

        #region tower_Action

        /// <summary>
        /// The action runs before the tower is marked active.
        /// </summary>
        public virtual void Action () {
            tower_Action.Action ();
            tower_Data.active = true;
        }

        #endregion

        #region tower_Display

        public int effectLockIndex {
            set {
                tower_Display.effectLockIndex = value;
            }
        }
        public bool active {
            get {
                return tower_Data.active;
            }
            // Writes the flag, then shows or removes the lock effect to match it.
            set {
                tower_Data.active = value;
                tower_Display.SetStateActive (value);
            }
        }

        #endregion

        #region tower_Activation

        public void DisableTower (float time) {
            tower_Activation.DisableTower (time);
        }

        #endregion

        #region func

        public virtual void DestroyTower () {
            // Clears the land link, hides the object, then removes any lock effect through the
            // display reset.
            iTowerLand = null;
            gameObject.SetActive (false);
            tower_Display.ResetParam ();
        }

        #endregion

        #region tower_HellFire

        /// <summary>
        /// Subclasses extend this. TowerAttack_Control also forces the next attack turn.
        /// </summary>
        public virtual void HellFire (float timeHellFire, int index) {
            tower_HellFire.HellFire (timeHellFire, index);
        }

        #endregion

        #region func
    
        public bool IsAttacking () {
            return tower_Action.IsAttacking ();
        }

        #endregion

        #endregion
    }
}
