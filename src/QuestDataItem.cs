/*
 * Item quest keyed by an item type. The name fills "@" with the item name and "#" with max. The id
 * adds the type and max. Progress is read from saved data.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Quest/DataQuestItem")]
public class QuestDataItem : QuestData
{
    public TypeItem typeItem;
    [SerializeField] private string keyFollow;
    public override string questId
    {
        get
        {
            return base.questId + "TypeItem" + typeItem + "Count" + max.ToString();
        }
    }
    public override string questName
    {
        get
        {
            return base.questName.Replace("@", typeItem.ToString()).Replace("#", max.ToString());
        }
    }
    public override int Getcurrent()
    {
        // The saved key is keyFollow followed by the item name, and the value is capped at max.
        return Mathf.Min(max, SavePrefs.GetInt(keyFollow + typeItem.ToString(), 0));
    }
}
