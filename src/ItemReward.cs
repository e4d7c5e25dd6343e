/*
 * Shows a reward amount with an "x" prefix, so 40 reads "x40".
 */
using TMPro;
using UnityEngine;

public class ItemReward : MonoBehaviour
{
    [SerializeField] TextMeshPro countText;

    public void Setup(int count)
    {
        countText.text = "x" + count;
    }
}
