/*
 * Holds a snapshot of saved preferences in three typed dictionaries. LoadFromDevice takes the
 * known keys and their defaults from KeyPrefs and reads the current value of each from SavePrefs,
 * falling back to that default. WriteToDevice pushes every entry back through SavePrefs;
 * RecoverData fills an instance from JSON and calls it.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackupStruct
{
    public Dictionary<string, int> KeyInt = new Dictionary<string, int>();
    public Dictionary<string, float> KeyFloat = new Dictionary<string, float>();
    public Dictionary<string, string> KeyString = new Dictionary<string, string>();

    public void LoadFromDevice()
    {
        Dictionary<string, int> k = KeyPrefs.GetDictionaryKeyInt();
        Dictionary<string, float> k1 = KeyPrefs.GetDictionaryKeyFloat();
        Dictionary<string, string> k2 = KeyPrefs.GetDictionaryKeyString();

        List<string> lk = new List<string>(k.Keys);
        for (int i = 0; i < lk.Count; i++)
        {
            string key = lk[i];

            // Dictionary.Add throws on a key that is already present, so LoadFromDevice can only
            // fill an empty instance.
            KeyInt.Add(key, SavePrefs.GetInt(key, k[key]));
        }

        lk = new List<string>(k1.Keys);
        for (int i = 0; i < lk.Count; i++)
        {
            string key = lk[i];

            KeyFloat.Add(key, SavePrefs.GetFloat(key, k1[key]));
        }

        lk = new List<string>(k2.Keys);
        for (int i = 0; i < lk.Count; i++)
        {
            string key = lk[i];

            KeyString.Add(key, SavePrefs.GetString(key, k2[key]));
        }
    }

    public void WriteToDevice()
    {
        // Each entry overwrites the stored value under the same key; keys absent from the
        // dictionaries are left as they are on the device.
        List<string> lk = new List<string>(KeyInt.Keys);
        for (int i = 0; i < lk.Count; i++)
        {
            string key = lk[i];

            SavePrefs.SetInt(key, KeyInt[key]);
        }

        lk = new List<string>(KeyFloat.Keys);
        for (int i = 0; i < lk.Count; i++)
        {
            string key = lk[i];

            SavePrefs.SetFloat(key, KeyFloat[key]);
        }

        lk = new List<string>(KeyString.Keys);
        for (int i = 0; i < lk.Count; i++)
        {
            string key = lk[i];

            SavePrefs.SetString(key, KeyString[key]);
        }
    }
}
