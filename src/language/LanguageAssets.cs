using System;
using System.Collections.Generic;
using UnityEngine;

namespace language
{
    /// <summary>
    /// The text table: for each language code, its texts by key. Unity does not serialize
    /// dictionaries, so the asset keeps lists and DictionaryLanguage is built from them on first
    /// use. An empty text means "not translated": LanguageManager then shows the default
    /// language's text.
    /// </summary>
    [CreateAssetMenu(menuName = "Language/Language assets")]
    public class LanguageAssets : ScriptableObject
    {
        [Serializable]
        public class LanguagePack
        {
            public string language;
            public List<TextPack> texts = new List<TextPack>();
        }

        [Serializable]
        public class TextPack
        {
            public string key;
            public string text;
        }

        public string languageDefault;
        [SerializeField] private List<LanguagePack> languages = new List<LanguagePack>();

        private Dictionary<string, Dictionary<string, string>> dictionaryLanguage;

        public Dictionary<string, Dictionary<string, string>> DictionaryLanguage
        {
            get
            {
                if (dictionaryLanguage == null)
                {
                    dictionaryLanguage = new Dictionary<string, Dictionary<string, string>>();
                    for (int i = 0; i < languages.Count; i++)
                    {
                        Dictionary<string, string> texts = new Dictionary<string, string>();
                        for (int j = 0; j < languages[i].texts.Count; j++)
                        {
                            texts.Add(languages[i].texts[j].key, languages[i].texts[j].text);
                        }
                        dictionaryLanguage.Add(languages[i].language, texts);
                    }
                }
                return dictionaryLanguage;
            }
        }
    }
}
