/*
 * Handles the end of a match for each game mode. CallWinGame starts a coroutine that waits until
 * canCallWinGame is true. It then rates the run in stars from remaining health and grants
 * experience, gems and item rewards. It fills and opens the win board, saves map progress and best
 * stars, adds hero experience and reports leaderboard scores. The rank-endless and quest-kill
 * modes open their own statistics boards instead, and every path sets the game state to endGame,
 * the win and ranking boards from their open callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GamePlay_EndGame : MonoBehaviour {

    [SerializeField] BoardWin boardWin;
    [SerializeField] BoardShowExpHero boardShowExpHero;

    GamePlay_Control gamePlay_Control;

    [HideInInspector] public bool winGame = false;
    [HideInInspector] public bool canCallWinGame = true;

    void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    int Healthy { get { return gamePlay_Control.Healthy; } }

    int MaxHealthy { get { return gamePlay_Control.MaxHealthy; } }

    float speedGame { set { gamePlay_Control.speedGame = value; } }

    public bool endGame { get; set; }
    
    public void CallWinGame()
    {
        StartCoroutine(CallWinGameDelay());
    }

    [SerializeField] BoardRankingStistics rankingStistics;
    [SerializeField] BoardQuestKillEnemies_EndGame boardQuestKillEnemies_EndGame;

    IEnumerator CallWinGameDelay()
    {
        winGame = true;
        // winGame is raised before waiting, so it is already true while canCallWinGame holds the
        // reward step back.
        yield return new WaitUntil(() => canCallWinGame);
        if (GameSetup.level == 1)
            ExpPlayerStatic.AddExp(ExpValue.expWinNormal);
        if(GameSetup.level == 2)
            ExpPlayerStatic.AddExp(ExpValue.expWinHard);
        if (GameSetup.level == 3)
            ExpPlayerStatic.AddExp(ExpValue.expWinVeryHard);

        // Stars come from the share of health kept: full health gives 3, above half gives 2,
        // anything else 1; e.g. 15 of 20 is 0.75, giving 2.
        float mark = Healthy * 1.0f / MaxHealthy;
        int countStar = 0;

        if (mark == 1)
        {
            countStar = 3;
        }
        else if (mark > 0.5f)
        {
            countStar = 2;
        }
        else
        {
            countStar = 1;
        }

        reward.RewardEndGame rewardEndGame = Resources.Load<reward.RewardEndGame>("RewardMap" + GameSetup.map);

        // The bonus item is given only for three stars on a map not yet passed, that is, when
        // mapCurrent is at most the played map.
        if (countStar == 3 && StaticData.mapCurrent < GameSetup.map + 1)
        {
            StaticData.SetOwnItem(rewardEndGame.itemReward.typeItem, StaticData.GetOwnItem(rewardEndGame.itemReward.typeItem) + rewardEndGame.itemReward.countItem);
        }
        StaticData.Gems += rewardEndGame.CountGems;

        boardWin.bonusItem = countStar == 3 && StaticData.mapCurrent < GameSetup.map + 1;
        boardWin.rewardEndGame = rewardEndGame;
        boardWin.countStar = countStar;
        speedGame = 1;

        gamePlay_Control.OpenBoardWin(() =>
        {
            gamePlay_Control.gameState = GamePlay_GameState.GameState.endGame;
        });

        // Progress is read before it is updated, so the replay check further down still sees the
        // old value.
        int mapHas = StaticData.mapCurrent;
        if (GameSetup.gameMode == GameMode.normal)
        {
            StaticData.mapCurrent = Mathf.Max(GameSetup.map + 1, mapHas);
        }
        int countStarOld = StaticData.GetStarOfMap(GameSetup.map, GameSetup.level);

        StaticData.SetStarOfMap(GameSetup.map, GameSetup.level, Mathf.Max(countStarOld, countStar));

        // Exp scales with stars by 0.1, 0.3 or 1; e.g. map 2, level 1 and three stars give 1 *
        // (300 + 500 + 500) = 1300.
        int expReward = (int)(new float[] { 0.1f, 0.3f, 1 }[countStar - 1] * (300 + GameSetup.map * 250 + GameSetup.level * 500));
        // A map passed before this win (a replay) gives 0.6 of the exp.
        if(mapHas > GameSetup.map)
        {
            expReward = (int)(expReward * 0.6f);
        }

        // The hero's old level and extra exp are captured before the reward is added, so the board
        // gets the values from before the change.
        int levelHeroOld = StaticData.GetLevelHero(GameSetup.heroUsed);
        int expExtraOld = StaticData.GetExpExtra(GameSetup.heroUsed);

        boardShowExpHero.levelOld = levelHeroOld;
        boardShowExpHero.expExtraOld = expExtraOld;

        if (GameSetup.openHero)
            StaticData.SetExpExtra(GameSetup.heroUsed, StaticData.GetExpExtra(GameSetup.heroUsed) + expReward);

        if (GameSetup.gameMode == GameMode.normal)
        {
            string level = null;
            if (GameSetup.level == 1)
                level = "LEADERBOARD_ID_NORMAL";
            else if (GameSetup.level == 2)
                level = "LEADERBOARD_ID_HARD";
            else if (GameSetup.level == 3)
                level = "LEADERBOARD_ID_VERY_HARD";
            
            ServiceManager.ReportScore(level, StaticData.GetStars(GameSetup.level), null);
            ServiceManager.ReportScore("LEADERBOARD_ID_MAP", GameSetup.map, null);
        }

        AudioManager.PlayMusicStatic("WinGame");
    }

    public void CallStatisticsRankEndless()
    {
        AudioManager.PlayMusicStatic("WinGame");

        rankingStistics.GetComponent<Board>().Open(delegate 
        { 
            gamePlay_Control.gameState = GamePlay_GameState.GameState.endGame; 
        });

        rankingStistics.Setup(gamePlay_Control.waveCurrent, ModeRankEndlessManager.Time);
        ModeRankEndlessManager.UploadData();
    }

    public void CallStatisticsQuestKillEnemies(bool win)
    {
        if(win)
            AudioManager.PlayMusicStatic("WinGame");

        gamePlay_Control.gameState = GamePlay_GameState.GameState.endGame;

        // The count is stored only when it is higher than the saved best for this map.
        if (SavePrefs.GetInt("CountKillEnemiesInQuestMap" + GameSetup.map, 0) < gamePlay_Control.countKillEnemies)
        {
            SavePrefs.SetInt("CountKillEnemiesInQuestMap" + GameSetup.map, gamePlay_Control.countKillEnemies);
        }

        boardQuestKillEnemies_EndGame.Setup(win);
    }
}
