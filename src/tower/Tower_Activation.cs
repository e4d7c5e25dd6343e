/*
 * Temporarily disables a tower. DisableTower clears its active flag and schedules EnableDelay
 * through Invoke, and if the tower's land is selected it deselects it. ResetParam re-enables the
 * tower at once and drops any pending timer.
 */
using UnityEngine;
namespace tower {
    public class Tower_Activation : MonoBehaviour {
        #region varible

        #region hidden

        private Tower_Control tower_Control;
        #endregion 

        #endregion

        #region main

        #region func
        void Awake () {
            tower_Control = GetComponent<Tower_Control> ();
        }
       
        public void DisableTower (float time) {
            tower_Control.active = false;
            // Cancelling first makes the latest call set the end time. For example, a 3 s disable
            // followed 1 s later by a 2 s disable re-enables at 3 s, counted from the first call.
            CancelInvoke ("EnableDelay");
            Invoke ("EnableDelay", time);
            // A disabled tower cannot stay selected, so its land is deselected if the selector
            // currently points at it.
            if (SelectTower.Instance.iTowerLand == tower_Control.iTowerLand) {
                SelectTower.Instance.UnSelect ();
            }
        }
        void EnableDelay () {
            tower_Control.active = true;
        }
        /// <summary>
        /// Cancels any pending re-enable first, so a leftover timer cannot fire after the reset.
        /// </summary>
        public void ResetParam () {
            CancelInvoke ("EnableDelay");
            EnableDelay ();
        }
        #endregion

        #endregion
    }
}
