/*
 * Runs the main tower's upgrade circle. The circle opens only while the game is playing and no
 * addition manager exists, and it shows the range ring alongside. It closes when a mouse press
 * lands outside the upgrade UI layer. Upgrade charges money, raises the level and refreshes the
 * circle.
 */
using System;
using upgradeTowerInGame;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain_Upgrade : MonoBehaviour
    {
        [SerializeField] private GameObject upgradeObj = null;
        private TowerMain towerMain;
        [SerializeField] private LayerMask layerUIUpgrade = new LayerMask();

        [SerializeField] private CircleUpgradeTowerMain circleUpgradeTowerMain = null;

        private void Awake()
        {
            towerMain = GetComponent<TowerMain>();
        }

        private void Start()
        {
            ShowCircleUpgrade(false);
        }

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                var p = CameraManager.GetCamera("main").ScreenToWorldPoint(Input.mousePosition);
                // The click is converted to world space with the camera named main and tested only
                // against layerUIUpgrade.
                var checkColliderUI = StaticFunc.HasCollider(p, layerUIUpgrade);
                if (!checkColliderUI)
                    ShowCircleUpgrade(false);
            }
        }

        public void ShowCircleUpgrade(bool show)
        {
            var checkGameState = this.gamePlay_Control().gameState == GamePlay_GameState.GameState.playing &&
                                 GetObject.Instance.iAdditionManager == null;
            show &= checkGameState;
            upgradeObj.SetActive(show);
            towerMain.ShowRanger(show);
            // The circle is refreshed with the current level even when it is being hidden.
            circleUpgradeTowerMain.Setup(towerMain.Level);
        }

        public void Upgrade()
        {
            // Charges the price for the current level, e.g. 10000 to go from 1 to 2. The circle's item
            // only calls this below level 3 with enough money for the price it shows.
            this.gamePlay_Control().Money -= towerMain.GetPrice(towerMain.Level);
            // This goes through the TowerMain.Level setter, which updates the skin and animates
            // the range from the old level to the new one.
            towerMain.Level++;
            circleUpgradeTowerMain.Setup(towerMain.Level);
        }
    }
}
