/*
 * Quest tracking unlocked heroes. The name puts max in place of "@", and the id adds "CountHero"
 * and max.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Quest/DataQuestHero")]
public class QuestDataHero : QuestData
{
    public override string questName
    {
        get
        {
            return base.questName.Replace("@", max.ToString());
        }
    }
    public override string questId
    {
        get
        {
            return base.questId + "CountHero" + max.ToString();
        }
    }
    public override int Getcurrent()
    {
        int length = System.Enum.GetValues(typeof(hero.TypeHero)).Length;
        int count = 0;
        // Checks each enum index from 0 to length - 1. For example, three unlocked heroes with max
        // 2 report 2.
        for (int i = 0; i < length; i++)
        {
            if (StaticData.IsUnlockHero((hero.TypeHero)i))
            {
                count++;
            }
        }
        return Mathf.Min(max, count);
    }
}
