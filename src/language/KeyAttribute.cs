/*
 * Field attribute that collects translation keys. Its constructor loads the LanguageAssets
 * resource and copies the keys of the first language entry into a sorted list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace language
{
    public class KeyAttribute : PropertyAttribute
    {
        public List<string> keys = new List<string>();

        public KeyAttribute()
        {
            LanguageAssets data = Resources.Load<LanguageAssets>("LanguageAssets");

            // If the asset is missing or has no languages, keys stays an empty list.
            if (data && data.DictionaryLanguage.Count > 0)
            {
                // Only the first language in the dictionary's enumeration order is read, so keys
                // that appear only in other languages are left out.
                List<string> codes = new List<string>(data.DictionaryLanguage.Keys);
                keys = new List<string>(data.DictionaryLanguage[codes[0]].Keys);
                // string.CompareTo sorts culture-sensitively, not by ordinal value.
                keys.Sort(delegate (string x, string y)
                {
                    return x.CompareTo(y);
                });
            }
        }
    }
}
