/*
 * Shows a localized string in a TextMeshPro and refreshes it whenever LanguageManager raises
 * onChangeLanguage.
 */
using UnityEngine;
using TMPro;
using language;

public class LanguageText : MonoBehaviour
{
    [SerializeField][Key] string key;

    TextMeshPro textMeshPro;
    void Awake()
    {
        textMeshPro = GetComponent<TextMeshPro>();    
    }

    void Start()
    {   
        LanguageManager.onChangeLanguage += SetText;
        SetText();
    }

    void OnDestroy() {
        LanguageManager.onChangeLanguage -= SetText;
    }

    void SetText() {

        // Only the part before the first '+' is looked up. The rest is appended with the '+' signs
        // removed; for example, "score+: " gives the score text followed by ": ".
        string[] c = key.Split('+');
        string s = c[0];
        string text = "";
        for (int i=1; i<c.Length; i++){
            text += c[i];
        }

        textMeshPro.text = LanguageManager.GetText(s) + text;
    }
}
