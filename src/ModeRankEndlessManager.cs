/*
 * In ranked endless mode, counts seconds of play on a label and, when asked, submits the run if it
 * beats the stored local best. The static `Instance` set in Awake backs the static `Time` and
 * `UploadData`, so both need this component in the scene. Counting starts the first time the state
 * becomes playing and stops at the end of the game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class ModeRankEndlessManager : MonoBehaviour
{
    [SerializeField] private TextMeshPro timeText;
    [SerializeField] private GameObject boardTime;
    static ModeRankEndlessManager Instance;
    private float countTime = 0;

    private void Awake()
    {
        Instance = this;
    }

    private GamePlay_Control gamePlay
    {
        get
        {
            return this.gamePlay_Control();
        }
    }

    void Start()
    {
        if (GameSetup.gameMode == GameMode.rankEndless)
            StartCoroutine(CountTime());
        boardTime.SetActive(GameSetup.gameMode == GameMode.rankEndless);
    }

    public static float Time
    {
        get
        {
            return Instance.countTime;
        }
    }

    private IEnumerator CountTime()
    {
        yield return new WaitForEndOfFrame();
        WaitForSeconds wait = new WaitForSeconds(1);
        // The state is checked for playing only once. After that the loop stops only at end of
        // game, so it keeps counting through any other state.
        yield return new WaitUntil(() => gamePlay.gameState == GamePlay_GameState.GameState.playing);
        while(gamePlay.gameState != GamePlay_GameState.GameState.endGame)
        {
            timeText.text = TimeSpan.FromSeconds(countTime).ToString();
            yield return wait;
            // Incremented after each wait, so the label shows 00:00:00 first and then one more
            // second per wait.
            countTime++;
        }
    }

    public static void UploadData()
    {
        if(GameSetup.gameMode == GameMode.rankEndless)
            Instance.UploadToServer();
    }

    private void UploadToServer()
    {
        // Runs that start with more than 100000 money are not submitted.
        if (GameSetup.Money > 100000)
            return;

        rank.PlayerRank_Endless dataUpload = new rank.PlayerRank_Endless
        {
            id = StaticData.playerID,
            iconIndex = StaticData.iconIndex,
            playerName = StaticData.playerName,
            typeHero = (int)GameSetup.heroUsed,
            typePet = StaticData.IsUnlockPet(GameSetup.petUsed) ? (int)GameSetup.petUsed : -1,
            timeCurrent = countTime,
            waveCurrent = gamePlay.waveCurrent,
            gems = StaticData.Gems,
            startMoney = GameSetup.Money,
            levelPlayer = StaticData.GetLevelPlayer()
        };
        rank.PlayerRank_Endless playerRank_Endless = rank.PlayerRank_Endless.Load();
        // More waves win, and on equal waves more time wins. For example, a stored 12 waves at 300
        // s is beaten by 12 waves at 301 s or by 13 waves at any time.
        if (dataUpload.waveCurrent > playerRank_Endless.waveCurrent || (dataUpload.waveCurrent == playerRank_Endless.waveCurrent && dataUpload.timeCurrent > playerRank_Endless.timeCurrent))
        {
            // The local best is saved before the upload. The callback only records the result in
            // prefs: 1 for failure, 0 for success.
            dataUpload.Save();
            string modelPlayerRankEndlessData = JsonParse.ToJson(dataUpload);
            FirebaseDatabaseManager.Instance.UploadDatabse(StaticData.pathRankEndlessDatabase + dataUpload.id, modelPlayerRankEndlessData, (bool success) =>
            {
                SavePrefs.SetInt("UploadRankEndlessNotSuccess", success ? 0 : 1);
            });
        }
    }
}
