/*
 * Serves localized strings from a LanguageAssets resource that is loaded on first use. The current
 * language code is cached in memory and persisted through SavePrefs, and changing it notifies the
 * onChangeLanguage listeners.
 */
using UnityEngine;
namespace language
{
    public class LanguageManager : MonoBehaviour
    {
        private static LanguageAssets languageAssets;
        public static System.Action onChangeLanguage;
        static string languageSave;
        private static LanguageAssets LanguageAssets
        {
            get
            {
                if (!languageAssets)
                {
                    languageAssets = Resources.Load<LanguageAssets>("LanguageAssets");
                }
                return languageAssets;
            }
        }
        public static string language
        {
            get
            {
                if (languageSave == null)
                {
                    // The code is read from storage only once; later reads use the cached string
                    // until the setter replaces it.
                    languageSave = SavePrefs.GetString("Language", LanguageAssets.languageDefault);
                }
                return languageSave;
            }
            set
            {
                languageSave = value;
                SavePrefs.SetString("Language", value);

                if (onChangeLanguage != null)
                {
                    onChangeLanguage();
                }
            }
        }
        public static string GetText(string key)
        {
            if (LanguageAssets && LanguageAssets.DictionaryLanguage.ContainsKey(language) && LanguageAssets.DictionaryLanguage[language].ContainsKey(key))
            {
                string check = LanguageAssets.DictionaryLanguage[language][key];
                if (string.IsNullOrEmpty(check))
                {
                    // An empty translation falls back to the default language's text prefixed with
                    // (Beta), which expects the key to exist there too.
                    check = "(Beta)" + LanguageAssets.DictionaryLanguage[LanguageAssets.languageDefault][key];
                }

                return check;
            }
            // A missing language or key yields a visible placeholder instead of throwing.
            return "Have no key " + key;
        }
    }
}
