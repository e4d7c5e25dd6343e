/*
 * Front component of the in-game tower upgrade circle. It holds the setup, input-handling,
 * tower-handling and screen-anchor components on the same object. Setup resets the current
 * selection, passes the tower land to the setup component, and anchors the circle on screen when a
 * land is given. The setup component's land and dictionaries are exposed to other code through
 * here.
 */
using System.Collections.Generic;
using tower;
using UnityEngine;
namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Control : MonoBehaviour
    {
        private CircleUpgradeTower_Setup circleUpgradeTower_Setup;
        private CircleUpgradeTower_Handle circleUpgradeTower_Handle;
        private CircleUpgradeTower_HandleTower circleUpgradeTower_HandleTower;
        private CircleUpgradeTower_AnchorScreen circleUpgradeTower_AnchorScreen;
        private void Awake()
        {
            circleUpgradeTower_Setup = GetComponent<CircleUpgradeTower_Setup>();
            circleUpgradeTower_Handle = GetComponent<CircleUpgradeTower_Handle>();
            circleUpgradeTower_HandleTower = GetComponent<CircleUpgradeTower_HandleTower>();
            circleUpgradeTower_AnchorScreen = GetComponent<CircleUpgradeTower_AnchorScreen>();
        }
        public void Setup(ITowerLand iTowerLand)
        {
            // A null land means the circle is being closed, so the tower handler is reset as well.
            if(iTowerLand==null)
            {
                circleUpgradeTower_HandleTower.Reset();
            }
            // The selected item is cleared before the new setup, so an item from the previous land
            // is not kept.
            circleUpgradeTower_Handle.Reset();
            circleUpgradeTower_Setup.Setup(iTowerLand);
            if(iTowerLand!=null)
            {
                circleUpgradeTower_AnchorScreen.SetAnchor();
            }    
        }

        public ITowerLand iTowerLand => circleUpgradeTower_Setup.iTowerLand;
        public Dictionary<string, GameObject> dictionaryShowInfoTowerObj => circleUpgradeTower_Setup.dictionaryShowInfoTowerObj;
        public Dictionary<string, TowerUpgradeInGame> dictionaryTowerUpgradeInGame => circleUpgradeTower_Setup.dictionaryTowerUpgradeInGame;
    }
}
