/*
 * Builds the local player's profile from StaticData and publishes it to Firebase under
 * ProfileInfo/<player id>. Upload compares the fresh profile against the copy last saved under the
 * "Player" key and does nothing when DepthEquals finds them equal; otherwise it saves the new copy
 * and sends it as JSON.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProfilePlayer
{
    static string id { get { return StaticData.playerID; } }

    public static void Upload()
    {
        ProfileInfo profile = GetProfile();
        ProfileInfo profileCache = new ProfileInfo();
        profileCache.Load("Player");
        if (profile.DepthEquals(profileCache))
        {
            return;
        }
        else
        {
            // The local copy is saved before the id and database checks, so if nothing is sent
            // now, a later call with unchanged data still returns at the comparison above.
            profile.Save("Player");
        }
        // An empty player id gives no upload path, so nothing is sent.
        if (id != "")
        {
            string path = "ProfileInfo/" + id;
            if (FirebaseDatabaseManager.Instance != null)
            {
                string data = JsonParse.ToJson(profile);
                FirebaseDatabaseManager.Instance.UploadDatabse(path, data, (bool success) =>
                {
                    Debug.Log("Upload info success!");
                });
            }
        }
    }

    public static ProfileInfo GetProfile()
    {

        List<ProfileInfo.Hero> listHero = new List<ProfileInfo.Hero>();
        // Each index from 0 to count-1 is cast to the enum, which covers the members only when
        // they are numbered consecutively from zero.
        int count = System.Enum.GetValues(typeof(hero.TypeHero)).Length;
        for (int i = 0; i < count; i++)
        {
            hero.TypeHero type = (hero.TypeHero)i;
            ProfileInfo.Hero heroInfo = new ProfileInfo.Hero()
            {
                type = type,
                level = StaticData.GetLevelHero(type),
                isUnlock = StaticData.IsUnlockHero(type)
            };
            listHero.Add(heroInfo);
        }
        // Negating the comparison puts unlocked entries first; List.Sort is not stable, so order
        // within each group need not follow the enum.
        listHero.Sort((x, y) => -x.isUnlock.CompareTo(y.isUnlock));
        List<ProfileInfo.Pet> listPet = new List<ProfileInfo.Pet>();
        count = System.Enum.GetValues(typeof(pet.TypePet)).Length;
        for (int i = 0; i < count; i++)
        {
            pet.TypePet type = (pet.TypePet)i;
            ProfileInfo.Pet petInfo = new ProfileInfo.Pet()
            {
                type = type,
                level = StaticData.GetLevelPet(type),
                isUnlock = StaticData.IsUnlockPet(type)
            };
            listPet.Add(petInfo);
        }
        listPet.Sort((x, y) => -x.isUnlock.CompareTo(y.isUnlock));
        List<ProfileInfo.Item> listItem = new List<ProfileInfo.Item>();
        count = System.Enum.GetValues(typeof(TypeItem)).Length;
        for (int i = 0; i < count; i++)
        {
            TypeItem type = (TypeItem)i;
            int value = StaticData.GetOwnItem(type);
            ProfileInfo.Item item = new ProfileInfo.Item()
            {
                type = type,
                count = value
            };
            listItem.Add(item);
        }
        // Items with a positive count go first, e.g. counts 0, 3, 0 put the 3 at the front.
        listItem.Sort((x, y) => -(x.count > 0).CompareTo(y.count > 0));
        return new ProfileInfo()
        {
            playerName = StaticData.playerName,
            mapCurrent = StaticData.mapCurrent,
            nationalIndex = StaticData.iconIndex,
            starNormal = StaticData.GetStars(1),
            starHard = StaticData.GetStars(2),
            starVeryHard = StaticData.GetStars(3),
            levelPlayer = StaticData.GetLevelPlayer(),
            expExtraPlayer = StaticData.GetExpExtraPlayer(),
            moneyPurchasePlayer = StaticData.MoneyPurchasePlayer,
            priceCode = StaticData.PriceCurrency,
            listHero = listHero,
            listPet = listPet,
            listItem = listItem
        };
    }
}
