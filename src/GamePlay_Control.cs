/*
 * Acts as the gameplay scene's single access point. Awake caches the sibling gameplay components
 * and publishes this object as Instance, and Start seeds health, money and map from GameSetup.
 * Most members forward to one of those components, so health, money, game state and speed are
 * stored there rather than here. Health and the end-of-game methods add rules on top: damage only
 * counts while playing, reaching zero starts a delayed loss, and each ending branches on
 * GameSetup.gameMode.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlay_Control : MonoBehaviour
{
    GamePlay_GameState gamePlay_GameState;
    GamePlay_HandleBoard gamePlay_HandleBoard;
    GamePlay_Display gamePlay_Display;
    GamePlay_Data gamePlay_Data;
    GamePlay_EndGame gamePlay_EndGame;
    GamePlay_SpawnEnemy gamePlay_SpawnEnemy;
    GamePlay_ShowInfo gamePlay_ShowInfo;
    GamePlay_ShowWiki gamePlay_ShowWiki;
    GamePlay_CountDownTime gamePlay_CountDownTime;
    GamePlay_NoticeNewHero gamePlay_NoticeNewHero;

    public static GamePlay_Control Instance;
    /// <summary>
    /// GetComponent only finds components on this same GameObject, so every helper must sit beside
    /// this one; Instance is overwritten by the latest Awake.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        gamePlay_GameState = GetComponent<GamePlay_GameState>();
        gamePlay_HandleBoard = GetComponent<GamePlay_HandleBoard>();
        gamePlay_Display = GetComponent<GamePlay_Display>();
        gamePlay_Data = GetComponent<GamePlay_Data>();
        gamePlay_EndGame = GetComponent<GamePlay_EndGame>();
        gamePlay_SpawnEnemy = GetComponent<GamePlay_SpawnEnemy>();
        gamePlay_ShowInfo = GetComponent<GamePlay_ShowInfo>();
        gamePlay_ShowWiki = GetComponent<GamePlay_ShowWiki>();
        gamePlay_CountDownTime = GetComponent<GamePlay_CountDownTime>();
        gamePlay_NoticeNewHero = GetComponent<GamePlay_NoticeNewHero>();
    }
    void Start()
    {
        Init();
    }
    /// <summary>
    /// MaxHealthy is set first so the cap is in place before health is assigned; the Healthy
    /// assignment is dropped unless the game state is already playing at this moment.
    /// </summary>
    public void Init()
    {
        MaxHealthy = GameSetup.Healthy;
        Healthy = MaxHealthy;
        Money = GameSetup.Money;
        Map = GameSetup.map;

        CustomAnalytics.LogEventPlayMap(GameSetup.map, GameSetup.level, GameSetup.gameMode);
    }
    int Map
    {
        set
        {
            gamePlay_Display.DisplayMap(value);
        }
    }
    public int Healthy
    {
        get => gamePlay_Data.Healthy;
        set
        {
            // Changes outside the playing state are ignored, which also stops further damage once
            // LoseGame has switched the state to free.
            if(gameState != GamePlay_GameState.GameState.playing) return;
            // Example: with health 3, a hit that sets -2 clamps to 0, starts LoseGame once because
            // the old value was not zero, flashes Sos for the drop and displays 0.
            value = Mathf.Max(value, 0);
            if(value == 0 && Healthy != 0) LoseGame();
            if(value < Healthy) gamePlay_Display.Sos();
            gamePlay_Display.DisplayHealthy(value);
            gamePlay_Data.Healthy = value;
        }
    }
    public int MaxHealthy
    {
        get => gamePlay_Data.MaxHealthy;
        set
        {
            gamePlay_Data.MaxHealthy = value;
        }
    }
    public int Money
    {
        get => gamePlay_Data.Money;
        set
        {
            // Only gains trigger the money hint; spending just updates the display and the stored
            // value.
            if (value > Money) gamePlay_Display.HintMoney();
            gamePlay_Display.DisplayMoney(value);
            gamePlay_Data.Money = value;
        }
    }
    /// <summary>
    /// Wave, enemy-count and enemy callbacks below pass straight through to the spawn component, so
    /// handlers assigned here are stored there.
    /// </summary>
    public int waveCurrent => gamePlay_SpawnEnemy.Waves;
    public int maxWave => gamePlay_SpawnEnemy.MaxWave;
    public Action<int> onCallWave 
    { 
        get => gamePlay_SpawnEnemy.onCallWave;
        set => gamePlay_SpawnEnemy.onCallWave = value;
    }
    
    public int countAllEnemiesInMap { get => gamePlay_SpawnEnemy.countAllEnemiesInMap; set => gamePlay_SpawnEnemy.countAllEnemiesInMap = value; }
    public int countKillEnemies => gamePlay_SpawnEnemy.CountKillEnemies;

    public Action onCallAllEnemies { get => gamePlay_SpawnEnemy.onCallAllEnemies; set => gamePlay_SpawnEnemy.onCallAllEnemies = value; }
    public Action<EnemyData> onCallEnemy { get => gamePlay_SpawnEnemy.onCallEnemy; set => gamePlay_SpawnEnemy.onCallEnemy = value; }
    public GameObject CreateEnemy(int enemyIndex)
    {
        return gamePlay_SpawnEnemy.CreateEnemy(enemyIndex);
    }

    public void AddEventKillEnemies(Action<int> action)
    {
        gamePlay_SpawnEnemy.AddEventKillEnemies(action);
    }
    public void PauseGame()
    {
        // Pausing needs a started game in the playing state; the state is free while the settings
        // board opens and only becomes pause in the board's callback.
        if(!gamePlay_GameState.startGame) return;
        if(gameState != GamePlay_GameState.GameState.playing) return;
        gameState = GamePlay_GameState.GameState.free;
        gamePlay_HandleBoard.OpenBoardSettings(true, () =>
        {
            gameState = GamePlay_GameState.GameState.pause;
        });
    }
    public void ResumeGame()
    {
        // Restores the playing state first, then closes the settings board with no callback.
        gameState = GamePlay_GameState.GameState.playing;
        gamePlay_HandleBoard.OpenBoardSettings(false, null);
    }
    public void ShowWiki(GamePlay_ShowWiki.WikiInfo wikiInfo)
    {
        gamePlay_ShowWiki.ShowWiki(wikiInfo);
    }
    public void Replay()
    {
        LoadingManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void BackToMap()
    {
        LoadingManager.LoadScene("GameMenu");
    }

    public void LoseGame()
    {
        Debug.Log("Lose game");
        // The endGame flag makes repeated calls harmless: only the first call schedules CallLose,
        // two seconds later, by method name.
        if(!gamePlay_EndGame.endGame)
        {
            gamePlay_EndGame.endGame = true;
            gameState = GamePlay_GameState.GameState.free;
            speedGame = 1f;
            Invoke("CallLose", 2f);
        }
    }
    /// <summary>
    /// Plays the lose music, then chooses the ending by mode. Normal mode enters the endGame state
    /// and opens the lose board, while the rank and quest modes hand off to their statistics
    /// screens. The quest path passes false here and true from the timed path below.
    /// </summary>
    void CallLose()
    {
        AudioManager.PlayMusicStatic("LoseGame");
        if(GameSetup.gameMode == GameMode.normal)
        {
            gameState = GamePlay_GameState.GameState.endGame;
            gamePlay_HandleBoard.OpenBoardLose(true, () =>
            {
                
            });
        }
        else if(GameSetup.gameMode == GameMode.rankEndless)
        {
            gamePlay_EndGame.CallStatisticsRankEndless();
        }
        else if(GameSetup.gameMode == GameMode.questKillEnemies)
        {
            gamePlay_EndGame.CallStatisticsQuestKillEnemies(false);
        }
    }
    public void WinGame()
    { 
        // A win counts only if the game has not already ended and health is still above zero; only
        // the normal mode sets the endGame flag here.
        if(!gamePlay_EndGame.endGame && Healthy > 0)
        {
            if(GameSetup.gameMode == GameMode.normal)
            {
                gamePlay_EndGame.endGame = true;
                gamePlay_EndGame.CallWinGame();
            }
            else if(GameSetup.gameMode == GameMode.rankEndless)
            {
                gamePlay_EndGame.CallStatisticsRankEndless();
            }
        }
    }
    /// <summary>
    /// Freezes play with the free state and shows the quest statistics two seconds later, passing
    /// true.
    /// </summary>
    public void CallStatisticsQuestKillEnemies()
    {
        gameState = GamePlay_GameState.GameState.free;
        Invoke("CallStatisticsQuestKillEnemiesDelay", 2f);
    }
    void CallStatisticsQuestKillEnemiesDelay()
    {
        gamePlay_EndGame.CallStatisticsQuestKillEnemies(true);
    }
    
    /// <summary>
    /// Game state is stored on the GamePlay_GameState component; this setter writes through to it.
    /// </summary>
    public GamePlay_GameState.GameState gameState
    {
        get => gamePlay_GameState.gameState;
        set => gamePlay_GameState.gameState = value;
    }
    public void OpenBoardWin(Action onOpen)
    {
        gamePlay_HandleBoard.OpenBoardWin(true, onOpen);
    }
    public float speedGame
    {
        get => gamePlay_GameState.speedGame;
        set => gamePlay_GameState.speedGame = value;
    }  
    public void DisplayWave(int index, int max)
    {
        gamePlay_Display.DisplayWave(index, max);
    }
    public void DisplayCountEnemies(int count, int max)
    {
        gamePlay_Display.DisplayCountEnemies(count, max);
    }
    public void HintNextWave()
    {
        gamePlay_Display.HintNextWave();
    }
    public void AddEventOnChangeMoney(Action<int> action)
    {
        gamePlay_Data.AddEventOnChangeMoney(action);
    }
    public void CallOnChangeMoney()
    {
        gamePlay_Data.CallOnChangeMoney();
    }
    public void AddEventOnChangeHealthy(Action<int> action)
    {
        gamePlay_Data.AddEventOnChangeHealthy(action);
    }
    public void ShowUI(bool show)
    {
        gamePlay_Display.ShowUI(show);
    }

    public void ShowInfoHero(IHero iHero)
    {
        gamePlay_ShowInfo.ShowInfoHero(iHero);
    }
    public void OffInfo()
    {
        gamePlay_ShowInfo.OffInfo();
    }

    public void CountTime(TimeSpan timeSpan, Action onEnd)
    {
        gamePlay_CountDownTime.CountTime(timeSpan, onEnd);
    }

    public void CallNoticeNewHero(hero.TypeHero typeHero)
    {
        gamePlay_NoticeNewHero.CallNotice(typeHero);
    }
    
}
