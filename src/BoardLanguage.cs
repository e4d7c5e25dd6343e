/*
 * Keeps the stored language and the language button highlights in step. On start it marks the
 * button for the stored language. A press on a different language asks for confirmation, then
 * stores it and reloads the scene.
 */
using UnityEngine;

public class BoardLanguage : MonoBehaviour
{
    [SerializeField] BoardConfirm boardConfirm = null;
    [SerializeField] ButtonSelectLanguage[] buttonSelectLanguages = null;

    void Start()
    {
        ChangeLanguage(language.LanguageManager.language);
    }

    public void SelectLanguage(ButtonSelectLanguage buttonSelectLanguage)
    {
        string language = buttonSelectLanguage.language;
        // The local named language hides the language namespace, so global:: is needed here.
        // Picking the language already in use does nothing, so there is no prompt and no reload.
        if (global::language.LanguageManager.language != language)
        {
            boardConfirm.Confirm($"{language}", () =>
            {
                ChangeLanguage(language);
                LoadingManager.ReloadScene();
            }, null);
        }
    }

    void ChangeLanguage(string language)
    {
        global::language.LanguageManager.language = language;
        for (int i = 0; i < buttonSelectLanguages.Length; i++)
        {
            buttonSelectLanguages[i].Select(buttonSelectLanguages[i].language == language);
        }
    }
}
