/*
 * Adds a hit-point label to the tower upgrade info panel for soldier towers.
 */
using TMPro;
using UnityEngine;
namespace showInfo
{
    public class ShowInfoTowerSoldierUpgrade : ShowInfoTowerUpgrade
    {
        [SerializeField]
        private TextMeshPro textHp;
        public void SetValue(string title, float damage, float hp, float speedAttack, string description)
        {
            // This is an overload, not an override. The shared labels are filled by the base
            // four-argument SetValue before the hp text is set.
            SetValue(title, damage, speedAttack, description);
            textHp.text = hp.ToString() + " hp";
        }
    }
}
