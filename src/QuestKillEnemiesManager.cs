/*
 * Shows kills against the quest target and is visible only in the kill-enemies mode. The handler
 * is registered on the game control in `Start` whatever the mode.
 */
using UnityEngine;
using TMPro;

public class QuestKillEnemiesManager : MonoBehaviour
{
    [SerializeField] private GameObject countKillEnemiesObj;
    [SerializeField] private TextMeshPro countKillEnemiesText;

    private GamePlay_Control gamePlay
    {
        get { return this.gamePlay_Control(); }
    }


    void Start()
    {
        Setup();
    }

    private void Setup()
    {
        countKillEnemiesObj.SetActive(GameSetup.gameMode == GameMode.questKillEnemies);
        gamePlay.AddEventKillEnemies(OnKillEnemies);
    }

    private void OnKillEnemies(int countKill)
    {
        // For example, 7 kills against a target of 20 read "7/20".
        countKillEnemiesText.text = countKill.ToString() + "/" + GameSetup.countKillEnemies.ToString();
    }
}
