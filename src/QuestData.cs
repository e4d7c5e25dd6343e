/*
 * Quest definition asset holding a key, target max, reward amount and reward type; its virtual
 * members let derived assets supply id, name, progress and reward.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Quest/DataQuest")]
public class QuestData : ScriptableObject
{
    public string questKey;
    public int max;

    [SerializeField] int bonus;
    public string typeBonus;

    public virtual string questId
    {
        get
        {
            return questKey;
        }
    }

    public virtual string questName
    {
        get
        {
            return language.LanguageManager.GetText(questKey);
        }
    }

    public virtual int Getcurrent()
    {
        // The base quest reports no progress.
        return 0;
    }

    public bool claim
    {
        get
        {
            // Claim state is saved under questId + "Claim" as 1 or 0; a missing key reads as
            // unclaimed.
            return SavePrefs.GetInt(questId + "Claim", 0) == 1;
        }
        set
        {
            SavePrefs.SetInt(questId + "Claim", value ? 1 : 0);
        }
    }

    public virtual int Bonus
    {
        get
        {
            return bonus;
        }
    }


}
