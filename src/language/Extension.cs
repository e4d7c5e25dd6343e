using System.Collections.Generic;
using UnityEngine;

public static class Extension
{
    public static void AddRange(this Dictionary<string, string> dic, Dictionary<string, string> d)
    {
        // Keys are copied first so the loop reads a fixed list; on a duplicate key the
        // existing value is kept and the key is only logged.
        List<string> keys = new List<string>(d.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            if (!dic.ContainsKey(keys[i]))
            {
                dic.Add(keys[i], d[keys[i]]);
            }
            else
            {
                Debug.Log(keys[i]);
            }
        }
    }

    public static GamePlay_Control gamePlay_Control(this Component component)
    {
        return GamePlay_Control.Instance;
    }

    public static map.Map_Sub map_Sub(this Component component)
    {
        return map.Map_Sub.Instance;
    }

    /// <summary>
    /// Wraps the text in a rich-text colour tag, e.g. "<color=#00FF00FF>5</color>".
    /// </summary>
    public static string ForceColor(this string text, Color color)
    {
        Color32 c = color;
        return "<color=#" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2") + c.a.ToString("X2") + ">" + text + "</color>";
    }

    public static string ForceSize(this string text, float size)
    {
        return "<size=" + size + ">" + text + "</size>";
    }

    /// <summary>
    /// Rounds to the given number of decimals, e.g. 1.2345f.Round(2) gives 1.23.
    /// </summary>
    public static float Round(this float value, int digits = 0)
    {
        return (float)System.Math.Round(value, digits);
    }

    public static string GetRomanNumber(int number)
    {
        int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        string[] numerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
        string roman = "";
        for (int i = 0; i < values.Length; i++)
        {
            while (number >= values[i])
            {
                roman += numerals[i];
                number -= values[i];
            }
        }
        return roman;
    }

    /// <summary>
    /// A saved int list: key+"Count", then key+"Value0", key+"Value1", ... (KeyPrefs.GetKeyOfList).
    /// </summary>
    public static List<int> LoadList(string key)
    {
        List<int> list = new List<int>();
        int count = SavePrefs.GetInt(key + "Count", 0);
        for (int i = 0; i < count; i++)
        {
            list.Add(SavePrefs.GetInt(key + "Value" + i, 0));
        }
        return list;
    }

    public static void Save(List<int> list, string key)
    {
        SavePrefs.SetInt(key + "Count", list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            SavePrefs.SetInt(key + "Value" + i, list[i]);
        }
    }

    /// <summary>
    /// True when the object's layer is in the mask.
    /// </summary>
    public static bool CompareLayer(GameObject obj, LayerMask mask)
    {
        return (mask.value & (1 << obj.layer)) != 0;
    }

    /// <summary>
    /// The mask of the object's own layer.
    /// </summary>
    public static LayerMask layerMask(GameObject obj)
    {
        return 1 << obj.layer;
    }

    public static bool Contains(this string[] array, string value)
    {
        return System.Array.IndexOf(array, value) != -1;
    }

    /// <summary>
    /// Turns the object about z so its local right axis points at the target.
    /// </summary>
    public static void LookAt(this GameObject obj, Vector3 target)
    {
        obj.transform.rotation = Quaternion.Euler(0, 0, StaticFunc.LookAt(obj.transform.position, target));
    }
}
