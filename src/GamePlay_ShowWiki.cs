/*
 * Opens the wiki board with play paused, either directly or through a button that appears four
 * seconds after an enemy type is first called in. `OnCallEnemy` is subscribed to the control's
 * enemy event in `Start`. It marks the enemy data so each type shows the button only once, and the
 * delayed coroutine stores that data for `ShowWikiEnemies`. Closing the wiki hides the button and
 * resumes play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GamePlay_ShowWiki : MonoBehaviour
{
    private GamePlay_Control gamePlay_Control;
    [SerializeField] private BoardWiki boardWiki;
    [SerializeField] private PageEnemies pageEnemies;
    [SerializeField] private GameObject buttonShowWikiEnemies;

    private EnemyData enemyData;
    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    private void Start()
    {
        gamePlay_Control.onCallEnemy += OnCallEnemy;
    }

    public void ShowWiki(WikiInfo wikiInfo)
    {
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.pause;
        AudioManager.PlaySoundStatic("BoardWiki_SoundBoard");

        boardWiki.gameObject.SetActive(true);
        boardWiki.pageImediate = wikiInfo.pageIndex;
        // Page 3 is the one served by `pageEnemies`, which also needs the enemy to select.
        if (wikiInfo.pageIndex == 3)
        {
            pageEnemies.Select(wikiInfo.enemyData);
        }
    }

    #region Show wiki Enemies
    private void OnCallEnemy(EnemyData enemyData)
    {
        if (gamePlay_Control.gameState != GamePlay_GameState.GameState.endGame
            && !enemyData.showInfo && GameSetup.map > 3)
        {
            enemyData.showInfo = true;
            StartCoroutine(OnCallEnemyDelay(enemyData));
        }
    }

    private IEnumerator OnCallEnemyDelay(EnemyData enemyData)
    {
        yield return new WaitForSeconds(4f);
        // Turning the button off and then on fires its disable and enable callbacks again, even if
        // it was already visible.
        buttonShowWikiEnemies.SetActive(false);
        buttonShowWikiEnemies.SetActive(true);
        // When several enemies are queued, the button opens the one whose delay finished last.
        this.enemyData = enemyData;
    }

    public void ShowWikiEnemies()
    {
        ShowWiki(new WikiInfo
        {
            pageIndex = 3, enemyData = this.enemyData
        });
    }
    #endregion

    public void OnCloseWiki()
    {
        buttonShowWikiEnemies.SetActive(false);
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
    }

    public class WikiInfo
    {
        public int pageIndex;
        public EnemyData enemyData;
    }
}
