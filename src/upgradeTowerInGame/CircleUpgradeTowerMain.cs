/*
 * Upgrade circle shown around a tower during play. Start opens the main item. Each frame, a
 * left-button release while the game is playing hits-tests the cursor for an IItemUpgradeTower.
 * The iItemUpgradeTower setter resets the previously chosen item and runs Action on the new one.
 * Disabling the circle resets the current item. Setup forwards the tower level to the main item's
 * display.
 */
using UnityEngine;

namespace upgradeTowerInGame {
    public class CircleUpgradeTowerMain : MonoBehaviour {
        #region variable
        [SerializeField] private ItemUpgradeTowerMain itemUpgradeTowerMain;

        #endregion

        #region main

        #region func
        private void Start() {
            itemUpgradeTowerMain.Open (true);
        }

        #endregion

        #region display on itemCicle

        private IItemUpgradeTower iIUT;
        private IItemUpgradeTower iItemUpgradeTower {
            get {
                return iIUT;
            }

            // On a change, the old item is reset before the new one is stored.
            set {
                if (value != iIUT) {
                    if (iIUT != null) {
                        iIUT.Reset ();
                    }
                    iIUT = value;
                }

                // Action runs on every non-null assignment, even the same item, so a second click
                // on it repeats its action. Clicking empty space resets the current item and
                // clears it.
                if (value != null) {
                    value.Action ();
                }
            }
        }

        #endregion

        #region control

        #region get value
        private bool canControl {
            get {
                // Clicks are ignored unless the game state is playing.
                return this.gamePlay_Control ().gameState == GamePlay_GameState.GameState.playing;
            }
        }
        private Vector3 mousePos {
            get {
                return CameraManager.GetCamera ("main").ScreenToWorldPoint (Input.mousePosition);
            }
        }

        #endregion

        #region func

        private void Control () {
            if (UpOver () && canControl) {
                iItemUpgradeTower = StaticFunc.GetObjAtPosition<IItemUpgradeTower> ((Vector2)mousePos);
            }
        }

        private bool UpOver () {
            return Input.GetMouseButtonUp (0);
        }

        private void OnDisable () {
            // Leaving the circle resets whichever item was active.
            iItemUpgradeTower = null;
        }

        private void Update () {
            Control ();
        }

        #endregion

        #endregion

        #endregion

        #region func
        public void Setup (int level) {
            itemUpgradeTowerMain.SetLevelDisplay (level);
        }

        #endregion
    }
}
