/*
 * Holds one player's profile snapshot: name, flag index, map and star progress, level and extra
 * exp, purchase data, and lists of heroes, pets and items. ProfilePlayer builds it from live game
 * data, BoardProfileOther displays it, and the Firebase paths carry it as JSON. Save and Load
 * store it in SavePrefs as flat keys under a prefix, with each list stored as a count plus one key
 * group per index. DepthEquals decides whether a profile has changed enough for
 * ProfilePlayer.Upload to send it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProfileInfo
{
    public string playerName = "";
    /// <summary>
    /// The flag index passed to BoardNational.GetIcon; out-of-range values show the default flag.
    /// </summary>
    public int nationalIndex;
    public int mapCurrent;
    public int starNormal;
    public int starHard;
    public int starVeryHard;
    public List<Hero> listHero = new List<Hero>();
    public List<Pet> listPet = new List<Pet>();
    public List<Item> listItem = new List<Item>();
    public int levelPlayer = 1;
    public int expExtraPlayer;
    public int moneyPurchasePlayer;
    public string priceCode;

    public bool DepthEquals(ProfileInfo other)
    {
        // Only name, flag, map and stars are compared among the scalars; level, extra exp,
        // purchase money and price code can differ while this still returns true.
        bool depthEquals = playerName == other.playerName &&
            nationalIndex == other.nationalIndex &&
            mapCurrent == other.mapCurrent &&
            starNormal == other.starNormal &&
            starHard == other.starHard &&
            starVeryHard == other.starVeryHard;
        // Each list must match in count and then element by element in order, so the same heroes
        // in a different order compare unequal; once any check fails, the later loops are skipped.
        depthEquals = depthEquals && listHero.Count == other.listHero.Count;
        if (depthEquals)
            for (int i = 0; i < listHero.Count; i++)
            {
                depthEquals = depthEquals && listHero[i].DepthEquals(other.listHero[i]);
            }
        depthEquals = depthEquals && listPet.Count == other.listPet.Count;
        if (depthEquals)
            for (int i = 0; i < listPet.Count; i++)
            {
                depthEquals = depthEquals && listPet[i].DepthEquals(other.listPet[i]);
            }
        depthEquals = depthEquals && listItem.Count == other.listItem.Count;
        if (depthEquals)
            for (int i = 0; i < listItem.Count; i++)
            {
                depthEquals = depthEquals && listItem[i].DepthEquals(other.listItem[i]);
            }
        return depthEquals;
    }
    public void Save(string key)
    {
        // With key "Player" the prefix is "ProfileofPlayer", so the third hero's level goes under
        // "ProfileofPlayerListHeroValue2Level".
        string start = "Profileof" + key;
        SavePrefs.SetString(start + "PlayerName", playerName);
        SavePrefs.SetString(start + "PriceCode", priceCode);
        SavePrefs.SetInt(start + "National", nationalIndex);
        SavePrefs.SetInt(start + "MapCurrent", mapCurrent);
        SavePrefs.SetInt(start + "StarNormal", starNormal);
        SavePrefs.SetInt(start + "StarHard", starHard);
        SavePrefs.SetInt(start + "StarVeryHard", starVeryHard);
        SavePrefs.SetInt(start + "LevelPlayer", levelPlayer);
        SavePrefs.SetInt(start + "ExpExtraPlayer", expExtraPlayer);
        SavePrefs.SetInt(start + "MoneyPurchasePlayer", moneyPurchasePlayer);
        // The count is written before the elements so Load knows how many indexed groups to read.
        SavePrefs.SetInt(start + "ListHeroCount", listHero.Count);
        for (int i = 0; i < listHero.Count; i++)
        {
            listHero[i].Save(start + "ListHeroValue" + i);
        }
        SavePrefs.SetInt(start + "ListPetCount", listPet.Count);
        for (int i = 0; i < listPet.Count; i++)
        {
            listPet[i].Save(start + "ListPetValue" + i);
        }
        SavePrefs.SetInt(start + "ListItemCount", listItem.Count);
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].Save(start + "ListItemValue" + i);
        }
    }
    public void Load(string key)
    {
        // Must use the same key as Save to rebuild the same prefix.
        string start = "Profileof" + key;
        playerName = SavePrefs.GetString(start + "PlayerName");
        priceCode = SavePrefs.GetString(start + "PriceCode");
        nationalIndex = SavePrefs.GetInt(start + "National");
        mapCurrent = SavePrefs.GetInt(start + "MapCurrent");
        starNormal = SavePrefs.GetInt(start + "StarNormal");
        starHard = SavePrefs.GetInt(start + "StarHard");
        starVeryHard = SavePrefs.GetInt(start + "StarVeryHard");
        levelPlayer = SavePrefs.GetInt(start + "LevelPlayer");
        expExtraPlayer = SavePrefs.GetInt(start + "ExpExtraPlayer");
        moneyPurchasePlayer = SavePrefs.GetInt(start + "MoneyPurchasePlayer");

        // Entries are appended to the current lists; ProfilePlayer.Upload loads into a new
        // instance whose lists start empty.
        int countHero = SavePrefs.GetInt(start + "ListHeroCount");
        for (int i = 0; i < countHero; i++)
        {
            Hero heroInfo = new Hero();
            heroInfo.Load(start + "ListHeroValue" + i);
            listHero.Add(heroInfo);
        }
        int countPet = SavePrefs.GetInt(start + "ListPetCount");
        for (int i = 0; i < countPet; i++)
        {
            Pet petInfo = new Pet();
            petInfo.Load(start + "ListPetValue" + i);
            listPet.Add(petInfo);
        }
        int countItem = SavePrefs.GetInt(start + "ListItemCount");
        for (int i = 0; i < countItem; i++)
        {
            Item item = new Item();
            item.Load(start + "ListItemValue" + i);
            listItem.Add(item);
        }
    }
    /// <summary>
    /// One hero entry; the type is saved as its integer value and the unlock flag as 1 or 0.
    /// </summary>
    public class Hero
    {
        public hero.TypeHero type;
        public int level;
        public bool isUnlock = true;
        public void Save(string key)
        {
            SavePrefs.SetInt(key + "Type", (int)type);
            SavePrefs.SetInt(key + "Level", level);
            SavePrefs.SetInt(key + "Unlock", isUnlock ? 1 : 0);
        }
        public void Load(string key)
        {
            type = (hero.TypeHero)SavePrefs.GetInt(key + "Type");
            level = SavePrefs.GetInt(key + "Level");
            // Any stored value other than 1 reads back as locked.
            isUnlock = SavePrefs.GetInt(key + "Unlock") == 1;
        }

        /// <summary>
        /// The unlock flag is not compared, only type and level.
        /// </summary>
        public bool DepthEquals(Hero other)
        {
            return type == other.type && level == other.level;
        }
    }
    public class Pet
    {
        public pet.TypePet type;
        public int level;
        public bool isUnlock = true;
        public void Save(string key)
        {
            SavePrefs.SetInt(key + "Type", (int)type);
            SavePrefs.SetInt(key + "Level", level);
            SavePrefs.SetInt(key + "Unlock", isUnlock ? 1 : 0);
        }
        public void Load(string key)
        {
            type = (pet.TypePet)SavePrefs.GetInt(key + "Type");
            level = SavePrefs.GetInt(key + "Level");
            isUnlock = SavePrefs.GetInt(key + "Unlock") == 1;
        }
        /// <summary>
        /// As for heroes, unlocking alone does not make two pets differ.
        /// </summary>
        public bool DepthEquals(Pet other)
        {
            return type == other.type && level == other.level;
        }
    }
    public class Item
    {
        public TypeItem type;
        public int count;
        public void Save(string key)
        {
            SavePrefs.SetInt(key + "Type", (int)type);
            SavePrefs.SetInt(key + "Count", count);
        }
        public void Load(string key)
        {
            // The stored integer is cast back to TypeItem, so it must match the enum value that
            // Save wrote.
            type = (TypeItem)SavePrefs.GetInt(key + "Type");
            count = SavePrefs.GetInt(key + "Count");
        }
        public bool DepthEquals(Item other)
        {
            return type == other.type && count == other.count;
        }
    }
}
