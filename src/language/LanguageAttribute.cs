/*
 * Marks a string field as a language choice. On construction it loads the language asset from
 * Resources and copies its dictionary keys as the options. With no asset or an empty dictionary
 * the list stays empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace language
{
    public class LanguageAttribute : PropertyAttribute
    {
        public List<string> languages = new List<string>();

        public LanguageAttribute()
        {
            LanguageAssets languageAssets = Resources.Load<LanguageAssets>("LanguageAssets");
            if (languageAssets && languageAssets.DictionaryLanguage.Count > 0)
            {
                languages = new List<string>(languageAssets.DictionaryLanguage.Keys);
            }
        }
    }
}
