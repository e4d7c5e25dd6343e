/*
 * Quest finished by earning three stars on one level of one map. Its id and name are built from
 * the map and level, and its bonus depends on both.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Quest/DataQuestMap")]
public class QuestDataMap : QuestData
{
    public int map;
    public int level;
    public override int Bonus {
        get
        {
            int count = 0;
            // Maps below 19 pay 10, 50 or 100 for levels 1 to 3; later maps pay 15, 75 or 150. Any
            // other level gives 0. For example, map 20 level 2 gives 75.
            if (map < 19)
            {
                if (level == 1)
                {
                    count = 10;
                }
                else if (level == 2)
                {
                    count = 50;
                }
                else if (level == 3)
                {
                    count = 100;
                }
            }
            else 
            {
                if (level == 1)
                {
                    count = 15;
                }
                else if (level == 2)
                {
                    count = 75;
                }
                else if (level == 3)
                {
                    count = 150;
                }
            }
            return count;
        } 
    }
    public override string questId
    {
        get
        {
            return base.questId + "Map" + map + "Level" + level;
        }
    }
    public override string questName
    {
        get
        {
            return base.questName.Replace("@", map.ToString()).Replace("#", GetNameLevel(level));
        }
    }
    public override int Getcurrent()
    {
        // Progress is all or nothing: max with exactly three stars, and 0 otherwise.
        if (StaticData.GetStarOfMap(map, level) != 3)
        {
            return 0;
        }
        return max;
    }
    string GetNameLevel(int level)
    {
        // The level must be 1 to 3 to index this array, or the lookup throws. The chosen name is
        // localized.
        string[] names = { "normal", "hard", "veryhard" };
        return language.LanguageManager.GetText(names[level - 1]);
    }
}
