/*
 * Describes one pet as an asset: art, name, prefab, price and product ID. Its level, unlock,
 * in-use and skill-level properties keep no state here. They read and write StaticData by typePet,
 * so every asset of the same type shares them.
 */
using UnityEngine;

[CreateAssetMenu(menuName = ("Pet/PetDatabase"))]
public class PetDatabase : ScriptableObject
{
    public pet.TypePet typePet;

    [Header("Icon")]
    public Sprite icon;
    public Sprite iconAvatar;
    public Sprite iconSkill1;
    public Sprite iconSkill2;
    public Sprite iconSkill3;
    public Sprite iconLargeSkill1;
    public Sprite iconLargeSkill2;
    public Sprite iconLargeSkill3;

    [Header("Describe")]
    public string petName;

    [Header("Source")]
    public GameObject petSource;

    [Header("Data")]
    public string productId;
    public int price;
    public string voice;

    public string GetNameSkill(int skillIndex)
    {
        // The key joins the index and the type name, so skill 2 of petDragon looks up
        // "nameSkill2-petDragon".
        return language.LanguageManager.GetText("nameSkill" + skillIndex + "-" + typePet.ToString());
    }

    public string GetDescribeSkill(int skillIndex)
    {
        return language.LanguageManager.GetText("describeSkill" + skillIndex + "-" + typePet.ToString());
    }

    /// <summary>
    /// True only for a non-empty product ID; such pets are sold in-app rather than for crystals.
    /// </summary>
    public bool buyInApp
    {
        get
        {
            return !string.IsNullOrEmpty(productId);
        }
    }

    public int level
    {
        get
        {
            return StaticData.GetLevelPet(typePet);
        }
        set
        {
            StaticData.SetLevelPet(typePet, value);
        }
    }

    public int gemUpgrade
    {
        get
        {
            float x = level + 1;
            // Example: level 3 gives x = 4, so 500 + 800 = 1300 gems. A 10 percent VIP reduction
            // makes it 1170, and the cast drops any fraction.
            int gem = (int)((500 + x * 200) * (1f - Vip.vipCurrent.reducePriceUpgradePet / 100f));
            return gem;
        }
    }

    public bool isUsed
    {
        get
        {
            return StaticData.petUsed == typePet;
        }
        // Any assignment, true or false, makes this type the pet in use.
        set
        {
            StaticData.petUsed = typePet;
        }

    }

    public bool isUnlock
    {
        get
        {
            return StaticData.IsUnlockPet(typePet);
        }
        set
        {
            StaticData.UnlockPet(typePet, value);
        }
    }

    public void SetLevelSkill(int skillIndex, int level)
    {
        StaticData.SetLevelSkillPet(typePet, skillIndex, level);
    }

    public int GetLevelSkill(int skillIndex)
    {
        return StaticData.GetLevelSkillPet(typePet, skillIndex);
    }
}
