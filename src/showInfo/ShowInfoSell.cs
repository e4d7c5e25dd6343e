/*
 * Writes a sell amount into a TextMeshPro label by putting the yellow amount in place of "@" in
 * the rich-text template.
 */
using TMPro;
using UnityEngine;
namespace showInfo
{
    public class ShowInfoSell : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro textDescription;
        private string description = "+ <sprite=2>@";
        public void SetValue(int moneyDisplay)
        {
            // Example: 75 gives "+ <sprite=2><color=yellow>75</color>".
            textDescription.text = description.Replace("@", "<color=yellow>" + moneyDisplay.ToString() + "</color>");
        }
    }
}
