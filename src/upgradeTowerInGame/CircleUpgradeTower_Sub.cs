/*
 * Exposes the upgrade-circle setup interface and forwards Setup with the tower land to the
 * CircleUpgradeTower_Control on this object, which Awake looks up.
 */
using UnityEngine;
namespace upgradeTowerInGame
{
    public class CircleUpgradeTower_Sub :MonoBehaviour,ICircleUpgradeTower, ICircleUpgradeTower_Setup
    {
        private CircleUpgradeTower_Control circleUpgradeTower_Control;
        private void Awake()
        {
            circleUpgradeTower_Control = GetComponent<CircleUpgradeTower_Control>();
        }
        public void Setup(ITowerLand iTowerLand)
        {
            circleUpgradeTower_Control.Setup(iTowerLand);
        }

    }
}
