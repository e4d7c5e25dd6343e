/*
 * Exposes a tower to the rest of the game through the ITower family of interfaces. Every member
 * forwards to the Tower_Control on the same object, so subclass overrides of Level, HellFire and
 * DestroyTower run whichever interface the call comes through. Only position is answered here,
 * straight from the transform. Awake must have cached the control before any interface member is
 * used.
 */
using UnityEngine;

namespace tower {
    public class Tower_Sub : MonoBehaviour, ITower, ITower_Data, ITower_Action, ITower_HellFire, ITower_Activation, Itower_Display {
        #region variable

        #region hidden

        private Tower_Control tower_Control;
        #endregion

        #endregion

        #region main

        #region func
        protected virtual void Awake () {
            tower_Control = GetComponent<Tower_Control> ();
        }

        #region ITower_Data

        public ITowerLand iTowerLand {
            get {
                return tower_Control.iTowerLand;
            }
            set {
                tower_Control.iTowerLand = value;
            }
        }
        /// <summary>
        /// Setting the level here goes through the virtual setter, so cannon skills and forced
        /// attack turns fire just as they do on a direct call.
        /// </summary>
        public int Level {
            get {
                return tower_Control.Level;
            }
            set {
                tower_Control.Level = value;
            }
        }

        public int LevelExtra1 {
            get {
                return tower_Control.LevelExtra1;
            }
            set {
                tower_Control.LevelExtra1 = value;
            }
        }

        public int LevelExtra2 {
            get {
                return tower_Control.LevelExtra2;
            }
            set {
                tower_Control.LevelExtra2 = value;
            }
        }

        public TowerData towerData {
            get {
                return tower_Control.towerData;
            }
        }
        public TypeTower TypeTower {
            get {
                return tower_Control.TypeTower;
            }
        }
        /// <summary>
        /// Reads the data for any level without changing the current one.
        /// </summary>
        public TowerData GetDataWithLevel (int level) {
            return tower_Control.GetDataWithLevel (level);
        }

        #endregion

        #region ITower_Action
        public void Action () {
            tower_Control.Action ();
        }
        #endregion

        #region ITower

        /// <summary>
        /// The world position of this object, not of its land.
        /// </summary>
        public Vector3 position {
            get {
                return this.transform.position;
            }
        }
        #endregion

        #region Itower_Display

        /// <summary>
        /// Write-only. The value is applied the next time the tower is disabled.
        /// </summary>
        public int effectLockIndex {
            set {
                tower_Control.effectLockIndex = value;
            }
        }

        /// <summary>
        /// Read-only through this interface. Changes go through DisableTower.
        /// </summary>
        public bool active {
            get {
                return tower_Control.active;
            }
        }
        /// <summary>
        /// Clears the land and hides the tower, and for cannons also stops their skill loops.
        /// </summary>
        public void DestroyTower () {
            tower_Control.DestroyTower ();
        }

        #endregion

        #region ITower_HellFire
        public void HellFire (float timeHellFire, int index) {
            tower_Control.HellFire (timeHellFire, index);
        }
        #endregion

        #region ITower_Activation
        public bool IsAttacking () {
            return tower_Control.IsAttacking ();
        }

        public void DisableTower (float time) {
            tower_Control.DisableTower (time);
        }
        #endregion

        #endregion

        #endregion
    }
}
