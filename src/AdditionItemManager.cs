/*
 * Button for a stocked item that tracks two limits: the owned count stored in ItemData and a count
 * of uses still free, which starts at maxCount and is consumed by placed items and returned when
 * they are destroyed. The icon material shows which limit ran out. CanGet needs both limits above
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class AdditionItemManager : MonoBehaviour, IAdditionManager
{
    [SerializeField]
    private ItemData itemData;

    [SerializeField]
    private GameObject selected;

    [SerializeField]
    private SpriteRenderer icon;

    [SerializeField]
    private TextMeshPro countText;

    /// <summary>
    /// Pool handed to StaticFunc.PoolingObj so dragged items are reused between drags.
    /// </summary>
    List<GameObject> listItem = new List<GameObject>();

    private int cUse;

    void Start()
    {
        Setup(itemData);

        ResetParam();
    }

    private void Setup(ItemData itemData)
    {
        this.itemData = itemData;

        icon.sprite = itemData.iconInGame;

        // Assigning the stored value back runs the setter, so the text and icon match the data at
        // start.
        count = itemData.ownItem;

        countUse = itemData.maxCount;
    }

    private int count
    {
        get => itemData.ownItem;
        set
        {
            countText.text = value.ToString();

            // The decrement is written into the ItemData asset, so owned stock is kept there
            // rather than in this component.
            itemData.ownItem = value;

            icon.material.SetFloat("_EffectAmount", value > 0 ? 0 : 1);
        }
    }

    private int countUse
    {
        get => cUse;
        set
        {
            cUse = value;

            // Owned stock takes precedence: with none owned the count setter has already set 1;
            // with stock but no free uses the value becomes 0.8.
            if (count > 0)
                icon.material.SetFloat("_EffectAmount", value > 0 ? 0 : 0.8f);
        }
    }

    public GameObject CreateItem()
    {
        GameObject item = StaticFunc.PoolingObj(listItem, itemData.source);

        item.SetActive(true);

        item.GetComponent<AdditionItem>().ShowRanger(true);

        // A placed item costs one owned unit and one use, and destroying it returns only the use.
        // With 5 owned and maxCount 2, two placed items leave 3 owned and 0 uses, so CanGet is
        // false until one is destroyed.
        item.GetComponent<AdditionItem>().onAction = () =>
        {
            count--;

            countUse--;
        };

        item.GetComponent<AdditionItem>().onDestroyItem = () =>
        {
            countUse++;
        };

        return item;
    }

    public void Select()
    {
        selected.SetActive(true);
    }

    public void ResetParam()
    {
        selected.SetActive(false);
    }

    public bool CanGet()
    {
        return count > 0 && countUse > 0;
    }

    public float zItemMove
    {
        get => -1;
    }

    public Camera cameraMoveObj
    {
        get => CameraManager.GetCamera("ui");
    }

    public int countTimes
    {
        get => 1;
    }
}
