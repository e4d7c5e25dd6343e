/*
 * Shop entry for one item. Start registers SetState for gem changes with MenuManager and fills the
 * icon, title, cost and owned count from the ItemData asset. The buy button is greyed while gems
 * are below the cost.
 */
using language;
using TMPro;
using UnityEngine;

public class ItemItemsShop : MonoBehaviour
{
    [SerializeField, Header("Source:")] private ItemData itemData;
    [SerializeField, Header("Objects:")] private SpriteRenderer icon;
    [SerializeField] private TextMeshPro titleText;
    [SerializeField] private TextMeshPro costText;
    [SerializeField] private TextMeshPro ownText;
    [SerializeField] private Renderer iconButtonBuy;
    [SerializeField] private BoardNotice boardShowInfoItem;
    void Start()
    {
        MenuManager.AddEventOnChangeGems(SetState);
        Setup();
    }
    void Setup()
    {
        icon.sprite = itemData.icon;
        titleText.text = itemData.itemName;
        cost = itemData.cost;
        // These go through the setters, which write the labels, and ownItem also writes the value
        // back into the asset.
        ownItem = itemData.ownItem;
    }

    public int ownItem
    {
        get
        {
            return itemData.ownItem;
        }
        set
        {
            ownText.text = LanguageManager.GetText("own") + "\n<size=7>" +  value.ToString() + "</size>";
            itemData.ownItem = value;
        }
    }

    public int cost
    {
        get
        {
            return itemData.cost;
        }
        set
        {
            // The setter only updates the label, and the cost itself is always read from itemData.
            costText.text = value.ToString();
        }
    }

    private void SetState(int gems)
    {
        iconButtonBuy.material.SetFloat("_EffectAmount", gems >= cost ? 0 : 1);
    }

    public void ShowInfo()
    {
        boardShowInfoItem.ShowInfo(itemData.describe);
    }
}
