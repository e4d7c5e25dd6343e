/*
 * Fills a TextMeshPro label with the repair percentage in red and the repair cost in yellow.
 */
using TMPro;
using UnityEngine;
namespace showInfo
{
    public class ShowInfoRepair : MonoBehaviour
    {
        [SerializeField]
        private TextMeshPro textDescription;
        private string description = "FIXED @%";
        public void SetValue(int percent, int costRepair)
        {
            // Example: percent 50 and cost 120 give "FIXED <color=red>50</color>% -
            // <color=yellow>120</color> GCOIN".
            textDescription.text = description.Replace("@", "<color=red>" + percent.ToString() + "</color>") + " - <color=yellow>" + costRepair + "</color> GCOIN";
        }
    }
}
