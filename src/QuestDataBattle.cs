/*
 * Battle quest whose progress is the saved int under keyFollow, capped at max. Its name puts max
 * in place of "@", and its id adds "Count" and max.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Quest/DataQuestBattle")]
public class QuestDataBattle : QuestData
{
    [SerializeField] private string keyFollow;
    public override string questName { get
        {
            return base.questName.Replace("@", max.ToString());
        } }
    public override string questId
    {
        get
        {
            return base.questId + "Count" + max.ToString();
        }
    }
    public override int Getcurrent()
    {
        return Mathf.Min(max, SavePrefs.GetInt(keyFollow, 0));
    }
}
