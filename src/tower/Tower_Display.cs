/*
 * Shows the model for the current level and a lock effect while the tower is inactive.
 * SetTowerWithLevel activates exactly one entry of towerWithLevels. SetStateActive creates the
 * pooled lock effect when the tower is disabled and hides it when re-enabled.
 */
using UnityEngine;
namespace tower {
    public class Tower_Display : MonoBehaviour {
        #region varible

        #region editor
        /// <summary>
        /// Indexed by level directly: index 0 is level 0. A level at or beyond the array length
        /// hides every entry.
        /// </summary>
        [SerializeField] private GameObject[] towerWithLevels;

        #endregion

        #region hidden

        #region varible

        private GameObject effLock;
        /// <summary>
        /// Chosen by callers before disabling, and 38 unless set. Only the effect created at lock
        /// time uses it.
        /// </summary>
        public int effectLockIndex { private get; set; } = 38;

        #endregion

        #region func
        public void SetTowerWithLevel (int level) {
            for (int i = 0; i < towerWithLevels.Length; i++) {
                towerWithLevels[i].SetActive (level == i);
            }
        }

        public void SetStateActive (bool active) {
            if (!active) {
                // Index 49 also plays the lightning-lock sound, once per disable call.
                if (effectLockIndex == 49) {
                    AudioManager.PlaySoundStatic ("Tower_LockedByLightning");
                }
                // The effect is created once per lock; later disables reuse it instead of stacking
                // effects. Index -1 locks the tower without an effect.
                if (!effLock && effectLockIndex >= 0) {
                    effLock = CallEffect.Call (effectLockIndex);
                    effLock.SetActive (true);
                    effLock.transform.SetParent (transform);
                    effLock.transform.localPosition = new Vector3 (0, 0, -0.1f);
                }
            } else {
                // Hides the effect and forgets it, so the next lock creates a fresh one.
                if (effLock != null) {
                    effLock.SetActive (false);
                    effLock = null;
                }
            }
        }

        /// <summary>
        /// Used on destroy to clear any lock effect.
        /// </summary>
        public void ResetParam () {
            SetStateActive (true);
        }
        #endregion

        #endregion

        #endregion
    }
}
