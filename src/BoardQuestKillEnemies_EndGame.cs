/*
 * End-of-game panel that shows a localized completed or failed message and forwards the
 * back-to-map action to gamePlay_Control().
 */
using TMPro;
using UnityEngine;

public class BoardQuestKillEnemies_EndGame : MonoBehaviour
{
    [SerializeField] TextMeshPro textNotice;

    public void Setup(bool complete)
    {
        gameObject.SetActive(true);

        textNotice.text = complete ? language.LanguageManager.GetText("missionCompleted") : language.LanguageManager.GetText("missionFailed");
    }

    public void BackToMap()
    {
        this.gamePlay_Control().BackToMap();
    }
}
