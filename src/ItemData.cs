/*
 * Item asset whose owned count lives in StaticData, keyed by the item type, not on the asset
 * itself. Its description is the localized text for "describeItem-" plus the type.
 */
using UnityEngine;

[CreateAssetMenu(menuName ="Item/Data Item")]
public class ItemData : ScriptableObject
{
    public TypeItem typeItem;
    public Sprite icon;
    public Sprite iconInGame;
    public GameObject source;
    public int maxCount;
    public int cost;
    public string itemName;
    public int ownItem
    {
        get => StaticData.GetOwnItem(typeItem);
        set
        {
            StaticData.SetOwnItem(typeItem, value);
        }
    }
    public string describe => language.LanguageManager.GetText($"describeItem-{typeItem}");
}
