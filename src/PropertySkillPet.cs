/*
 * Computes and formats pet skill values. Each pet type and skill index has a base value, and each
 * skill level adds 15 percent of that base. The description shows the base and the gain. Only
 * petMachine's second skill is labelled as gold; every other skill counts as damage.
 */
using UnityEngine;
using language;

public class PropertySkillPet : MonoBehaviour
{
    public static string GetNameProperty(pet.TypePet typePet,int skillIndex)
    {
        if(typePet == pet.TypePet.petMachine && skillIndex == 2)
        {
            return LanguageManager.GetText("addGold") + ": ";
        }
        else
        {
            return LanguageManager.GetText("damage") + ": ";
        }
    }

    static string GetExtentionProperty(pet.TypePet typePet, int skillIndex)
    {
        if (typePet == pet.TypePet.petMachine && skillIndex == 2)
        {
            return " gold";
        }
        else
        {
            return " dmg";
        }
    }

    public static string GetDescribePropertySkill(pet.TypePet typePet, int skillIndex, int levelSkill)
    {
        // Example: petDragon skill 2 at level 4 has a base of 4500 and 4500 × 1.6 = 7200. The text
        // reads "4500 + 2700 dmg", with the gain passed through ForceColor in green.
        float prop0 = GetPropertySkill(typePet, skillIndex, 0);
        float prop = GetPropertySkill(typePet, skillIndex, levelSkill);
        float upProp = prop - prop0;
        string upPropColor = upProp.ToString().ForceColor(Color.green);

        // A base of 0 is left out, so only " + gain" and the unit remain.
        return (prop0 > 0 ? prop0.ToString() : "") + " + " + upPropColor + GetExtentionProperty(typePet, skillIndex);
    }

    /// <summary>
    /// A type or skill index not matched below keeps a base of 0 and returns 0 at every level.
    /// </summary>
    public static float GetPropertySkill(pet.TypePet typePet, int skillIndex, int levelSkill)
    {
        float prop = 0;

        if ((int)typePet == 0)
        {
            if (skillIndex == 1)
            {
                prop = 3500;
            }
            else if (skillIndex == 2)
            {
                prop = 3500;
            }
            else if (skillIndex == 3)
            {
                prop = 11000;
            }
        }

        if (typePet == pet.TypePet.petDragon)
        {
            if (skillIndex == 1)
            {
                prop = 2000;
            }
            else if (skillIndex == 2)
            {
                prop = 4500;
            }
            else if (skillIndex == 3)
            {
                prop = 4500;
            }
        }

        if (typePet == pet.TypePet.petMachine)
        {
            if (skillIndex == 1)
            {
                prop = 3000;
            }
            else if (skillIndex == 2)
            {
                prop = 50;
            }
            else if (skillIndex == 3)
            {
                prop = 12000;
            }
        }

        float percent = 1 + levelSkill * 0.15f;
        return prop * percent;
    }
}
