/*
 * Shows a bonus amount with a plus sign; for example, 25 is shown as "+25".
 */
using UnityEngine;
using TMPro;

public class PopGold : MonoBehaviour
{
    [SerializeField] private TextMeshPro countText;

    public void SetBonus(int count)
    {
        countText.text = "+" + count;
    }
}
