/*
 * Fills the tower upgrade info panel. The title and description come from LanguageManager, looked
 * up by keys built from the tower title. The damage is shown as a low–high range from
 * StaticData.GetParamDisplay, and the attack speed as a rounded rate.
 */
using TMPro;
using UnityEngine;
using language;
namespace showInfo
{
    public class ShowInfoTowerUpgrade : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro textTitle;
        [SerializeField]
        private TextMeshPro textDescription;
        [SerializeField]
        private TextMeshPro textDamage;
        [SerializeField]
        private TextMeshPro textSpeedAtk;
        string keyNameTower = "nameTower-";
        string keyDescription = "descriptionTower-";
        public void SetValue(string title, float damage, float speedAttack, string description)
        {
            textTitle.text = LanguageManager.GetText(keyNameTower + title);
            // The description key joins the prefix, the title and the description argument with no
            // separator.
            textDescription.text = LanguageManager.GetText(keyDescription + title + description);
            Vector2Int paramDisplay = StaticData.GetParamDisplay(damage);
            // The x and y of the vector returned for the damage are shown as "x - y".
            textDamage.text = paramDisplay.x.ToString() + " - " + paramDisplay.y.ToString();
            textSpeedAtk.text = (speedAttack).Round(2).ToString() + " atk/s";
        }
    }
}
