/*
 * Computes hero skill values and their display text. Skill 0 scales the hero's level 1 damage,
 * which is loaded from Resources once per hero type and cached. Skills 1 and 2 multiply a per-hero
 * base by (1 + 0.15 per level). GetDescribePropertySkill combines these into text: the level-0
 * value, the level bonus in green, and a unit suffix.
 */
using System.Collections.Generic;
using UnityEngine;
using language;
using hero;

public class PropertySkillHero {

    /// <summary>
    /// Archer skill 1 heals; every other skill deals damage.
    /// </summary>
    public static string GetNameProperty(TypeHero typeHero, int skillIndex) {
        if (typeHero == TypeHero.heroArcher && skillIndex == 1) {
            return LanguageManager.GetText("heal") + ": ";
        } else {
            return LanguageManager.GetText("damage") + ": ";
        }
    }

    private static string GetExtentionProperty(TypeHero typeHero, int skillIndex) {
        if(typeHero == TypeHero.heroArcher && skillIndex == 1) {
            return " hp/s";
        } else {
            return " dmg";
        }
    }

    /// <summary>
    /// Cache of level 1 damage per hero type, filled on first request and kept for the rest of the
    /// run.
    /// </summary>
    static Dictionary<TypeHero, float> listDamageHeros = new Dictionary<TypeHero, float>();
    
    private static float GetDamageHero(TypeHero typeHero) {
        if (!listDamageHeros.ContainsKey(typeHero)) {
            // The asset path is the enum name followed by /Level1.
            listDamageHeros.Add(typeHero, Resources.Load<HeroData>(typeHero.ToString() + "/Level1").damage);
        }

        return listDamageHeros[typeHero];
    }

    /// <summary>
    /// Shows base value plus the green level bonus, e.g. base 3000 and level 2 for archer skill
    /// 1 gives "3000 + 900 hp/s".
    /// </summary>
    public static string GetDescribePropertySkill(TypeHero typeHero, int skillIndex, int level) {
        // For skill 0 the level-0 value is always 0, so the raw hero damage is shown as the base
        // instead.
        float dmg = GetPropertySkill(typeHero, skillIndex, 0);
        if (skillIndex == 0) {
            dmg = GetDamageHero(typeHero);
        }
        // A base of 0 is left blank. Example for skill 0 with damage 400 at level 2: the bonus is
        // 400 * 2 * 0.15 = 120, so the text reads "400 + 120 dmg".
        return (dmg > 0? dmg.ToString(): "") + " + " +  Extension.ForceColor((GetPropertySkill(typeHero, skillIndex, level) - GetPropertySkill(typeHero, skillIndex, 0)).ToString(), Color.green) + (GetExtentionProperty(typeHero, skillIndex));
    }

    public static float GetPropertySkill(TypeHero typeHero, int skillIndex, int level) {
        if(skillIndex == 0) {
            // Returns only the level bonus, so damage 400 at level 3 gives Round(180), and level 0
            // gives 0.
            return Extension.Round(GetDamageHero( typeHero)* level * 0.15f);
        }

        switch(typeHero) {
            case TypeHero.heroArcher:
                switch(skillIndex) {
                    case 1:
                        return 3000 * ( 1 + level * 0.15f);
                    case 2:
                        return 30000 * (1 + level * 0.15f);
                }
            // A skill index with no case reaches this break and falls through to return 0.
            break;
            case TypeHero.heroWizart:
                switch (skillIndex) {
                    case 1:
                        return 30000 * (1 + level * 0.15f);
                    case 2:
                        return 15000 * (1 + level * 0.15f);
                }
                break;
            case TypeHero.heroFire:
                switch (skillIndex) {
                    case 1:
                        // Example: level 4 gives 100000 * 1.6 = 160000.
                        return 100000 * (1 + level * 0.15f);
                    case 2:
                        return 5000 * (1 + level * 0.15f);
                }
                break;
            case TypeHero.heroDevil:
                switch (skillIndex) {
                    case 1:
                        return 200000 * (1 + level * 0.15f);
                    case 2:
                        return 150000 * (1 + level * 0.15f);
                }
                break;
            case TypeHero.heroKnight:
                switch (skillIndex) {
                    case 1:
                        return 5000 * (1 + level * 0.15f);
                    case 2:
                        return 500000 * (1 + level * 0.15f);
                }
                break;
            case TypeHero.heroGolem:
                switch (skillIndex) {
                    case 1:
                        return 20000 * (1 + level * 0.15f);
                    case 2:
                        return 120000 * (1 + level * 0.15f);
                }
                break;
        }

        // Hero types without a case and unlisted skill indexes get 0, which the description shows
        // as a blank base.
        return 0;
    }
}
