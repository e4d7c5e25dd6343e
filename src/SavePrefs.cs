using UnityEngine;

/// <summary>
/// The game's saved values, kept in PlayerPrefs under the same keys, so PlayerPrefs.HasKey sees
/// them too. A key not stored yet reads as the caller's default; KeyPrefs lists the defaults of
/// the backed-up keys for BackupStruct, which passes them in.
/// </summary>
public static class SavePrefs
{
    public static int GetInt(string key, int defaultValue = 0)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static float GetFloat(string key, float defaultValue = 0)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
