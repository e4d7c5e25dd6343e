/*
 * Defines a rune asset with a type, level, price and nine stat values, and keeps its save data.
 * Owned counts are stored under an id built from the type, the level and the positive stats.
 * Per-board lists hold the integer indices where the rune is placed. Reflection over the public
 * float properties drives the name, id, property list and description, so a stat shows up only
 * when its value is above zero. The global GameSetup.boardRuneIndex decides which board the used
 * lists refer to.
 */
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using language;
using System;
namespace rune
{
    [CreateAssetMenu(menuName = "Rune/Rune Data")]
    public class RuneData : ScriptableObject
    {
        [Header("Rune")]
        public RuneType typeRune;
        public int levelRun;
        public Sprite icon;
        public int price;
        public int costUpgrade;
        [SerializeField]
        [Space(20)]
        private int countDefault;

        [Space(20)]
        [Header("Properties")]
        [SerializeField]
        private float damage;
        [SerializeField]
        private float ratioSpeedAttack;
        [SerializeField]
        private float ratioCrit;
        [Space(20)]
        [SerializeField]
        private float ratioCoolDown;
        [SerializeField]
        private float ratioSpeedMove;
        [SerializeField]
        private float timeReborn;
        [Space(20)]
        [SerializeField]
        private float heal;
        [SerializeField]
        private float hp;
        [SerializeField]
        private float ratioPreventDamage;

        public string GetNameRune()
        {
            string nameRune = LanguageManager.GetText("nameRune-" + typeRune.ToString()) + " "
                + Extension.GetRomanNumber(levelRun) + " ";
            // GetProperties sees the public getters, and only float ones with a positive value add
            // a localized name followed by '/'.
            PropertyInfo[] props = this.GetType().GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                object value = props[i].GetValue(this);
                if (value.GetType() == typeof(float))
                {
                    if ((float)value > 0)
                    {
                        nameRune += LanguageManager.GetText("namePropertyRune-" + props[i].Name) + "/";
                    }
                }
            }
            // Drops the trailing '/', or the space after the Roman numeral when no stat is
            // positive. A rune with Damage and Hp ends as the type name, the numeral, then the two
            // stat names joined by '/'.
            nameRune = nameRune.Remove(nameRune.Length - 1);
            return nameRune;
        }
        public string GetIdNameRune()
        {
            // This id keys the owned count and the used lists, so changing a stat value, the type
            // or the level moves the rune to a different save entry.
            return typeRune.ToString() + " " + Extension.GetRomanNumber(levelRun) + " " + this.GetId();
        }
        public string GetId()
        {
            string nameRune = "";
            PropertyInfo[] props = this.GetType().GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                object value = props[i].GetValue(this);
                if (value.GetType() == typeof(float))
                {
                    if ((float)value > 0)
                    {
                        nameRune += props[i].Name + "-";
                    }
                }
            }
            // Removes the last '-', so positive Damage and Hp give "Damage-Hp", joined in
            // reflection order.
            nameRune = nameRune.Remove(nameRune.Length - 1);
            return nameRune;
        }
        public List<string> GetListProperty()
        {
            var listProperty = new List<string>();
            PropertyInfo[] props = this.GetType().GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                object value = props[i].GetValue(this);
                if (value.GetType() == typeof(float))
                {
                    if ((float)value > 0)
                    {
                        listProperty.Add(props[i].Name);
                    }
                }
            }
            return listProperty;
        }
        public string GetDescribe()
        {
            string nameRune = "";
            PropertyInfo[] props = this.GetType().GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                object value = props[i].GetValue(this);
                if (value.GetType() == typeof(float))
                {
                    float value1 = (float)value;
                    if (value1 > 0)
                    {
                        // The localized template is split at '@': the part before it comes ahead
                        // of the value and describe[1] follows it, so each template needs an '@'.
                        // "Damage@%" with 5 gives "Damage" plus a green " +5%".
                        string[] describe = LanguageManager.GetText("describePropertyRune-" + props[i].Name).Split('@');
                        nameRune += describe[0] + (" +" + value1 + describe[1]).ForceColor(Color.green) + "\n";
                    }
                }
            }
            // The guard leaves an empty string for a rune with no positive stat; otherwise the
            // last newline is trimmed.
            if (nameRune != "")
                nameRune = nameRune.Remove(nameRune.Length - 1);
            return nameRune;
        }
        public int costSell
        {
            get
            {
                // Integer division rounds down, so price 10 sells for 3 and price 2 for 0.
                return price / 3;
            }
        }
        public void Upgrade(int need)
        {
            int countOwn = this.GetOwnRune();
            // Spends need copies of this rune and credits one copy under the id of the same type
            // and stats one level up, which GetIdRuneLevelHigh builds the same way as
            // GetIdNameRune.
            this.SetOwnRune(countOwn - need);
            string idRuneLevelHigh = this.GetIdRuneLevelHigh();
            int count = SavePrefs.GetInt("OwnRune" + idRuneLevelHigh, 0);
            SavePrefs.SetInt("OwnRune" + idRuneLevelHigh, count + 1);
        }
        public string GetIdRuneLevelHigh()
        {
            return typeRune.ToString() + " " + Extension.GetRomanNumber(levelRun + 1) + " " + this.GetId();
        }
        public void Add(RuneData runeData)
        {
            damage += runeData.damage;
            ratioSpeedAttack += runeData.ratioSpeedAttack;
            ratioCrit += runeData.ratioCrit;
            ratioCoolDown += runeData.ratioCoolDown;
            // Cooldown is capped at 50 after each addition, so 40 + 20 stays 50; the other stats
            // have no cap. Add changes the fields of the instance it is called on.
            ratioCoolDown = Math.Min(ratioCoolDown, 50);
            ratioSpeedMove += runeData.ratioSpeedMove;
            timeReborn += runeData.timeReborn;
            heal += runeData.heal;
            hp += runeData.hp;
            ratioPreventDamage += runeData.ratioPreventDamage;
        }
        public int GetOwnRune()
        {
            // Without a saved entry, the count starts at countDefault.
            return SavePrefs.GetInt("OwnRune" + this.GetIdNameRune(), countDefault);
        }
        public void SetOwnRune(int value)
        {
            SavePrefs.SetInt("OwnRune" + this.GetIdNameRune(), value);
        }
        public bool ContainsRunesIndex(int runeIndex)
        {
            return Extension.LoadList(keyOwnRunes).Contains(runeIndex);
        }
        private string keyOwnRunes
        {
            get
            {
                // The key includes the global board index, so each rune board keeps its own list,
                // and callers must set GameSetup.boardRuneIndex first.
                return "UsedRuneBoardRune" + GameSetup.boardRuneIndex + this.GetIdNameRune();
            }
        }
        public int GetAllUsedRune()
        {
            int countUsed = 0;
            // The global is switched to each board in turn and restored afterwards, since
            // keyOwnRunes reads it.
            var index = GameSetup.boardRuneIndex;
            for (int i = 1; i <= StaticData.countBoardRune; i++)
            {
                GameSetup.boardRuneIndex = i;
                // Takes the largest per-board count, not the sum: 2 used on board 1 and 3 on board
                // 2 give 3.
                countUsed = Math.Max(countUsed, GetUsedRune());
            }
            GameSetup.boardRuneIndex = index;
            return countUsed;
        }
        public int GetUsedRune()
        {
            return Extension.LoadList(keyOwnRunes).Count;
        }
        public void RemoveRune()
        {
            var list = Extension.LoadList(keyOwnRunes);
            list.Clear();
            Extension.Save(list, keyOwnRunes);
        }
        public void RemoveRune(int runIndex)
        {
            var list = Extension.LoadList(keyOwnRunes);
            // List.Remove drops only the first matching index, and AddRune may append duplicates,
            // so one call undoes one AddRune.
            list.Remove(runIndex);
            Extension.Save(list, keyOwnRunes);
        }
        public void AddRune(int runIndex)
        {
            var list = Extension.LoadList(keyOwnRunes);
            list.Add(runIndex);
            Extension.Save(list, keyOwnRunes);
        }

        public float Damage
        {
            get
            {
                return damage;
            }
        }

        public float RatioSpeedAttack
        {
            get
            {
                return ratioSpeedAttack;
            }
        }

        public float RatioCrit
        {
            get
            {
                return ratioCrit;
            }
        }

        public float RatioCoolDown
        {
            get
            {
                return ratioCoolDown;
            }
        }

        public float RatioSpeedMove
        {
            get
            {
                return ratioSpeedMove;
            }
        }

        public float TimeReborn
        {
            get
            {
                return timeReborn;
            }
        }

        public float Heal
        {
            get
            {
                return heal;
            }
        }

        public float Hp
        {
            get
            {
                return hp;
            }
        }

        public float RatioPreventDamage
        {
            get
            {
                return ratioPreventDamage;
            }
        }
    }
}
