/*
 * Shows one tip at a time: Action picks the default tip, and ShowTip swaps the description and
 * rendered prefab while moving the selected mark from the previous tip to the new one.
 */
using TMPro;
using UnityEngine;

public class PageTips : MonoBehaviour, IPageWiki
{
    [SerializeField]
    private TipItem tipItemDefault;
    [SerializeField]
    private TextMeshPro describeText;
    [SerializeField]
    private GameObjectRenderer objectRenderer;
    private TipItem tipItem;

    public void Action()
    {
        //shotw default tip
        Debug.Log("Show tip default");
        ShowTip(tipItemDefault);
    }

    public void ShowTip(TipItem tipItem)
    {
        // Choosing the tip already shown does nothing, so its mark is not toggled.
        if(this.tipItem != tipItem)
        {
            describeText.text = tipItem.describe;
            objectRenderer.prefabs = tipItem.Prefabs;
            //if this tip have selected tip, hide
            if (this.tipItem != null)
            {
                this.tipItem.Select(false);
            }
            //show selected
            tipItem.Select(true);
            // save tip selected
            this.tipItem = tipItem;
        }
    }
}
