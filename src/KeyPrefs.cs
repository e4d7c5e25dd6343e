/*
 * Builds the default values for every saved key, split into int, string and float dictionaries.
 * Int keys are made by joining prefixes with map numbers, levels, enum names, rune ids, pet types
 * and enemy indexes. Dictionary.Add throws on a duplicate, so every composed key must be unique.
 * Some of the key set comes from assets loaded from Resources and from counts already saved, so it
 * can differ between calls.
 */
using hero;
using pet;
using System;
using System.Collections.Generic;
using UnityEngine;

public class KeyPrefs : MonoBehaviour
{
    public static Dictionary<string, int> GetDictionaryKeyInt()
    {
        Dictionary<string, int> keyInt = new Dictionary<string, int> { };
        keyInt.Add("AcceptGame", 1);
        keyInt.Add("Language", 0);
        // The maps run from 1 to maxMap - 1 because the bound is exclusive. Each map gets levels 1
        // to 3; for example, map 2 level 3 gives "StarsOfMap2Level3".
        for (int i = 1; i < StaticData.maxMap; i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                keyInt.Add("OldStarsOfMap" + (i.ToString()) + "Level" + j.ToString(), 0);
                keyInt.Add("StarsOfMap" + (i.ToString()) + "Level" + j.ToString(), 0);
            }
            keyInt.Add("LevelMap" + i.ToString(), 1);
            keyInt.Add("LevelQuestKillEnemiesMap" + i.ToString(), 1);
            keyInt.Add("CountKillEnemiesInQuestMap" + i.ToString(), 0);
        }
        keyInt.Add("OldMapCurrent", 0);
        keyInt.Add("HeroUse", 0);
        keyInt.Add("PetUse", 0);
        // Casting each index from 0 to Length - 1 relies on TypeHero values being consecutive from
        // 0. Joining an enum value adds its name, so the archer's level key is "LevelHero"
        // followed by "heroArcher".
        int lengthHero = Enum.GetValues(typeof(TypeHero)).Length;
        for (int i = 0; i < lengthHero; i++)
        {
            TypeHero typeHero = (TypeHero)i;
            int unlockValue = 0;
            // Only the archer starts unlocked.
            if (typeHero == TypeHero.heroArcher)
            {
                unlockValue = 1;
            }
            keyInt.Add("UnlockHero" + typeHero, unlockValue);
            keyInt.Add("LevelHero" + typeHero, 1);
            keyInt.Add("ExpExtra" + typeHero, 0);
            // Skill points start at two per current hero level, so a level-2 hero starts with 4.
            keyInt.Add("PointUpgradeSkillHero" + typeHero, StaticData.GetLevelHero(typeHero) * 2);
            for (int j = 0; j < 3; j++)
            {
                keyInt.Add("LevelSkillHero" + typeHero.ToString() + j.ToString(), 0);
            }
            keyInt.Add("Open" + typeHero.ToString(), 0);
        }
        keyInt.Add("MapCurrent", 1);
        keyInt.Add("Gems", 0);
        keyInt.Add("CountStarNormalUpgradeTower", 0);
        keyInt.Add("CountStarHardUpgradeTower", 0);
        keyInt.Add("CountStarVeryHardUpgradeTower", 0);
        keyInt.Add("IconNational", 0);
        keyInt.Add("ScoreRank", 0);
        // The tower and item loops below use the same index-to-enum cast, with the same need for
        // consecutive values.
        int lengthTowerUpgrade = Enum.GetValues(typeof(tower.TypeTower)).Length;
        for (int i = 0; i < lengthTowerUpgrade; i++)
        {
            tower.TypeTower typeTowerName = (tower.TypeTower)i;
            keyInt.Add("LevelTower" + typeTowerName, 0);
        }
        int lengthItem = Enum.GetValues(typeof(TypeItem)).Length;
        for (int i = 0; i < lengthItem; i++)
        {
            TypeItem typeItem = (TypeItem)i;
            keyInt.Add("OwnItem" + typeItem, 0);
        }
        keyInt.Add("ReceiveRewardEndLess", 0);
        keyInt.Add("DayClaimGift", 1);
        // A default DateTime is the minimum value, so these six entries hold its components, which
        // come before any real collection time.
        DateTime timeCollectGift = new DateTime();
        keyInt.Add("TimeCollectedDailyGiftYear", timeCollectGift.Year);
        keyInt.Add("TimeCollectedDailyGiftMonth", timeCollectGift.Month);
        keyInt.Add("TimeCollectedDailyGiftDay", timeCollectGift.Day);
        keyInt.Add("TimeCollectedDailyGiftHour", timeCollectGift.Hour);
        keyInt.Add("TimeCollectedDailyGiftMinute", timeCollectGift.Minute);
        keyInt.Add("TimeCollectedDailyGiftSecond", timeCollectGift.Second);
        // LoadAll with an empty path loads every RuneData in Resources. Two runes that share an id
        // name would make Add throw.
        rune.RuneData[] runes = Resources.LoadAll<rune.RuneData>("");
        for (int i = 0; i < runes.Length; i++)
        {
            keyInt.Add("OwnRune" + runes[i].GetIdNameRune(), 0);
            // Board numbers run from 1 to countBoardRune inclusive. GetKeyOfList adds the count
            // key for each rune on each board, plus its saved value slots.
            for (int j = 1; j <= StaticData.countBoardRune; j++)
            {
                string key0 = "UsedRuneBoardRune" + j.ToString() + runes[i].GetIdNameRune();
                GetKeyOfList(keyInt, key0);
            }
        }
        // Each pet asset gets an unlock flag, a level starting at 1 and three skill levels keyed
        // "TypeSkill" 1 to 3.
        PetDatabase[] pets = Resources.LoadAll<PetDatabase>("");
        foreach (PetDatabase p in pets)
        {
            TypePet type = p.typePet;
            keyInt.Add("UnlockPet" + type, 0);
            keyInt.Add("LevelSkillPet" + type + "TypeSkill" + 1, 0);
            keyInt.Add("LevelSkillPet" + type + "TypeSkill" + 2, 0);
            keyInt.Add("LevelSkillPet" + type + "TypeSkill" + 3, 0);
            keyInt.Add("LevelPet" + type, 1);
        }
        keyInt.Add("BuyOpenPet", 0);

        // Show info enemy
        EnemyData[] enemies = Resources.LoadAll<EnemyData>("");
        for (int i = 0;i<enemies.Length;i++)
        {
            // Keys use the enemy's index field, so two enemy assets with the same index would
            // throw.
            keyInt.Add($"ShowInfoEnemy{enemies[i].index}", 0);
        }

        keyInt.Add("LevelPlayer", 1);
        keyInt.Add("ExpExtraPlayer", 1);
        keyInt.Add("VipLevelShowSave", 0);
        keyInt.Add("MapPopRate", 6);
        return keyInt;
    }
    /// <summary>
    /// Adds "&lt;key&gt;Count" with a default of 0. It then adds one "&lt;key&gt;Value&lt;i&gt;"
    /// slot for each entry in the count already saved. For example, a saved count of 2 adds Value0
    /// and Value1.
    /// </summary>
    public static void GetKeyOfList(Dictionary<string, int> keyInt, string keyOfList)
    {
        keyInt.Add(keyOfList + "Count", 0);// for count
        int count = SavePrefs.GetInt(keyOfList + "Count", 0);
        for (int i = 0; i < count; i++)
        {
            keyInt.Add(keyOfList + "Value" + i, 0);
        }
    }
    /// <summary>
    /// The PlayerName default is the localized "yourName" text, looked up when this runs.
    /// "Language" also appears among the int keys, but the separate dictionaries keep the two
    /// apart.
    /// </summary>
    public static Dictionary<string, string> GetDictionaryKeyString()
    {
        Dictionary<string, string> keyString = new Dictionary<string, string> { };
        keyString.Add("PlayerName", language.LanguageManager.GetText("yourName"));
        keyString.Add("Language", "Vietnamese");
        return keyString;
    }
    public static Dictionary<string, float> GetDictionaryKeyFloat()
    {
        Dictionary<string, float> keyString = new Dictionary<string, float> { };
        keyString.Add("VolumeSound", 1);
        keyString.Add("VolumeMusic", 1);
        return keyString;
    }
}
