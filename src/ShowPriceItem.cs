/*
 * On start, sets the label to the store price string for id when a Purchaser instance exists.
 */
using TMPro;
using UnityEngine;

public class ShowPriceItem : MonoBehaviour
{
    [SerializeField] private TextMeshPro textPrice;
    public string id;

    void Start()
    {
        if (Purchaser.Instance)
            textPrice.text = Purchaser.Instance.GetPriceString(id);
    }
}
