/*
 * Runs a scripted tutorial on map 1 in normal mode and disables itself elsewhere. ActionControl is
 * one coroutine that holds the camera, spawner and music, waits for the intro, then steps through
 * a garrison scene, two guided archer builds and the first wave, with dialogues between them.
 * Flags on other components, such as nextStep, gameState and canCallWave, are what each wait
 * polls, and ActiveObject limits which colliders respond so only the hinted target can be clicked.
 * Skip stops the sequence and restores normal play; CheckWin delays the win call until a closing
 * boss scene and talk finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using map;
using getTower;
using upgradeTowerInGame;
using mainCamera;
using language;

public class Tutorial_Map1 : MonoBehaviour
{
    [SerializeField] GameObject skip;
    [SerializeField] GameObject buttonRecover;
    [SerializeField] CharacterTalk girlTalk;
    [SerializeField] CharacterTalk girlTalkCombineTower; 
    [SerializeField] Hand hand;
    [SerializeField] GameObject loading;
    [SerializeField] Camera_ZoomStart camera_ZoomStart;
    [SerializeField] Camera_Move camera_Move;
    [SerializeField] GamePlay_SpawnEnemy gamePlay_SpawnEnemy;
    [SerializeField] GamePlay_EndGame gamePlay_EndGame; 
    [SerializeField] GamePlay_MusicBG gamePlay_MusicBG;
    [SerializeField] CircleUpgradeTower_Setup circleUpgradeTower_Setup;
    [SerializeField] Intro intro;
    [SerializeField] GameObject sceneBossCallWave;
    [SerializeField] BossCallWave bossCallWave;
    [SerializeField] List<GameObject> listObjectActive = new List<GameObject>();
    [SerializeField] FlagMap1 flagMap1;

    [SerializeField] GameObject girlDefenseSource;
    [SerializeField] AdditionTowerManager additionTowerManagerSoldier;
    [SerializeField] Transform[] posInitSoldier;
    [SerializeField] Transform posRootSoldier;
    [SerializeField] Animator trapAmin;
    [SerializeField] Camera_Vibrate camera_Vibrate;
    [SerializeField] Animator doorAnim;

    [SerializeField] AdditionTowerManager additionTowerManagerArcher;

    private void Start()
    {
        if (GameSetup.gameMode == GameMode.normal && GameSetup.map == 1)
        {
            // The loading object is hidden and the recover button shown only when the current map
            // progress equals 1.
            if (StaticData.mapCurrent == 1)
            {
                loading.SetActive(false);
            }
            StartCoroutine(ActionControl());
            buttonRecover.SetActive(StaticData.mapCurrent == 1);
        }
        else
        {
            enabled = false;
        }
    }

    /// <summary>
    /// Builds the text key from the count, so 3 reads "girlTalkMap1-talk3".
    /// </summary>
    string GetGirlTalk(int talkCount)
    {
        return LanguageManager.GetText("girlTalkMap1-talk" + talkCount);
    }

    IEnumerator ActionControl()
    {
        sceneBossCallWave.SetActive(true);
        // Waiting one frame lets the settings below override values other components hold at
        // start, such as Camera_ZoomStart's nextStep and startZoom, both initialised to true.
        yield return new WaitForEndOfFrame();
        camera_ZoomStart.startZoom = false;
        camera_ZoomStart.nextStep = false;
        camera_Move.Active = false;
        gamePlay_SpawnEnemy.canCallEnemies = false;
        gamePlay_MusicBG.canPlay = false;
        circleUpgradeTower_Setup.Open(false);
        // No entry equals null, so every listed collider is switched off.
        ActiveObject(null, false);
        yield return new WaitUntil(() => intro.complete);

        camera_ZoomStart.startZoom = true;
        gamePlay_MusicBG.canPlay = true;
        yield return new WaitForSeconds(3f);
        flagMap1.Init();
        yield return StartCoroutine(BuildTowerInit());
        yield return new WaitForSeconds(2f);

        // The first talk uses clip index 2 and its callback opens a second with index 0;
        // dismissing that sets nextStep, which both the wait below and Camera_ZoomStart's sequence
        // poll.
        girlTalk.Talk(GetGirlTalk(1), () =>
        {
            girlTalk.Talk(GetGirlTalk(2), () =>
            {
                camera_ZoomStart.nextStep = true;
            }, 0);
        }, 2);

        yield return new WaitUntil(() => camera_ZoomStart.nextStep);
        yield return new WaitForSeconds(2f);
        yield return StartCoroutine(BuildTowerArcher());
        yield return StartCoroutine(CallNextWave());
        // gameState is set to free, and the wait below resumes once the talk's callback sets
        // playing, so the next step waits for the player to dismiss the talk.
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free;

        yield return new WaitForSeconds(1f);
        girlTalkCombineTower.Talk(GetGirlTalk(3), () =>
        {
            this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
        }, 0);

        yield return new WaitUntil(() => this.gamePlay_Control().gameState == GamePlay_GameState.GameState.playing);
        yield return StartCoroutine(BuildTowerArcher2());
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free;

        yield return new WaitForSeconds(1f);
        girlTalk.Talk(GetGirlTalk(4), () =>
        {
            this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
        }, 0);

        yield return new WaitUntil(() => this.gamePlay_Control().gameState == GamePlay_GameState.GameState.playing);
        camera_Move.Active = true;
        gamePlay_SpawnEnemy.canCallEnemies = true;
        // With revert true and no match, every listed collider is switched back on.
        ActiveObject(null, true);
        skip.SetActive(false);
        StartCoroutine(CheckWin());
    }

    public void Skip()
    {
        // Tutorial coroutines, including any running step, are stopped before the win watcher
        // starts, so skipping mid-sequence still reaches the win dialogue.
        StopAllCoroutines();
        StartCoroutine(CheckWin());
        // Skip can interrupt a build step, so it turns back on the selector those steps switch off
        // and hides the hand and both bubbles.
        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
        skip.SetActive(false);
        hand.Off();
        girlTalk.Off();
        girlTalkCombineTower.Off();
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.playing;
        camera_Move.Active = true;
        gamePlay_SpawnEnemy.canCallEnemies = true;
        ActiveObject(null, true);
    }

    /// <summary>
    /// Runs after the scripted steps or from Skip. Once winGame turns true it plays the boss scare
    /// and the flag's win clip, and after 4 seconds the boss scene's callback opens the fifth talk;
    /// only dismissing that sets canCallWinGame back to true.
    /// </summary>
    IEnumerator CheckWin()
    {
        gamePlay_EndGame.canCallWinGame = false;
        yield return new WaitUntil(() => gamePlay_EndGame.winGame);
        bossCallWave.Scare();
        flagMap1.Win();
        yield return new WaitForSeconds(4f); 
        bossCallWave.Action2(() =>
        {
            girlTalk.Talk(GetGirlTalk(5), () =>
            {
                gamePlay_EndGame.canCallWinGame = true;
            }, 1);
        });
        ServiceManager.ReportProgresschivement("ACHIEVEMENT_ID_PLACEHOLDER", 100);
    }

    /// <summary>
    /// Enables only obj's collider, or with revert every collider but obj's; a null obj turns all
    /// off or, reverted, all on. Each listed object needs a Collider2D.
    /// </summary>
    void ActiveObject( GameObject obj, bool revert)
    {
        for (int i = 0; i < listObjectActive.Count; i++)
        {
            bool active = listObjectActive[i] == obj;
            if (revert)
            {
                active = !active;
            }
            listObjectActive[i].GetComponent<Collider2D>().enabled = active;
        }
    }



    /// <summary>
    /// Looked up by the name "TowerLand3" on every access; it serves both the initial soldier tower
    /// and the second archer build.
    /// </summary>
    ITowerLand iTowerLand_Soldier
    {
        get
        {
            return Map_Sub.Instance.ListTowerLand.Find(x=>x.towerLand.name == "TowerLand3"); 
        }
    }
    /// <summary>
    /// Builds a level 5 soldier tower, hooks the boss wave call to the spawner's next-wave event,
    /// and plays the boss entrance while soldiers walk out of the opened door one every 0.3
    /// seconds. After the door closes it waits for the boss callback, then breaks the trap and
    /// shakes the camera.
    /// </summary>
    IEnumerator BuildTowerInit()
    {
        GameObject tower = additionTowerManagerSoldier.CreateItem();
        iTowerLand_Soldier.BuildTower(tower, 0f);
        ITower iTower = tower.GetComponent<ITower>();
        iTower.LevelExtra2 = 2; 
        iTower.Level = 5;

        bool bossOut = false;
        gamePlay_SpawnEnemy.onNextWave += bossCallWave.CallWave;

        yield return new WaitForSeconds(1f);
        bossCallWave.Action1(() =>
        {
            bossOut = true;
        });

        doorAnim.Play("Open");

        yield return new WaitForSeconds(1f);
        for (int i = 0; i < posInitSoldier.Length; i++)
        {
            var item = Instantiate(girlDefenseSource);
            item.SetActive(true);
            item.GetComponent<ArmyInMap_Init>().Init(posRootSoldier.position);
            ISoldier iSoldier = item.GetComponent<ISoldier>();
            iSoldier.posStand = iSoldier.MoveTo(posInitSoldier[i].position, null);
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(3f);
        doorAnim.Play("Close");
        yield return new WaitUntil(() => bossOut);
        yield return new WaitForSeconds(0.7f);
        trapAmin.Play("broken");
        camera_Vibrate.Vibrate(1.5f);
        // On level 1 the skip button shows only once progress is past this map; any other level
        // calls Skip and so ends the tutorial here.
        if(GameSetup.level == 1)
        {
            skip.SetActive(StaticData.mapCurrent > GameSetup.map);
        }
        else
        {
            Skip();
        }
    }

    ITowerLand iTowerLand_Archer
    {
        get
        {
            return Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand4");
        }
    }

    /// <summary>
    /// Hints a drag from the archer selector to its land. Only the selector's collider stays on
    /// until the player picks it; then GetObject is switched off and only the land's collider is on
    /// while a hidden tower waits. Each mouse release picks the tower land under the pointer, and
    /// the loop ends only when it is the archer land.
    /// </summary>
    IEnumerator BuildTowerArcher()
    {
        Vector3 pos1 = additionTowerManagerArcher.transform.position;
        Vector3 pos2 = CameraManager.GetCamera("ui").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(iTowerLand_Archer.towerLand.transform.position));
        hand.Hint(pos1, pos2);
        ActiveObject(additionTowerManagerArcher.gameObject, false);
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == additionTowerManagerArcher);
        GetObject.Instance.Active = false;
        ActiveObject(iTowerLand_Archer.towerLand, false);
        GameObject tower = additionTowerManagerArcher.CreateItem();
        tower.SetActive(false);
        ITowerLand iTowerLand = null;
        while (iTowerLand != iTowerLand_Archer)
        {
            if (Input.GetMouseButtonUp(0))
            {
                iTowerLand = StaticFunc.GetObjAtPosition<ITowerLand>(CameraManager.GetCamera("main").ScreenToWorldPoint(Input.mousePosition));
            }
            yield return null;
        }
        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
        tower.SetActive(true);
        iTowerLand_Archer.BuildTower(tower, 0f);
        hand.Off();
        ActiveObject(null, false);
    }

    /// <summary>
    /// Lets the player call the first wave: enemies become callable, the hand points at the wave
    /// marker, and after the call the hand hides and further calls are blocked. It returns only
    /// once canCallWave is false again.
    /// </summary>
    IEnumerator CallNextWave()
    {
        this.gamePlay_Control().gameState = GamePlay_GameState.GameState.free;
        gamePlay_SpawnEnemy.canCallEnemies = true;
        // Waits until fistNextWave is assigned, since the object's implicit bool is false while it
        // is null.
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.fistNextWave);
        hand.Hint(gamePlay_SpawnEnemy.fistNextWave.transform.position);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        hand.Off(); 
        AudioManager.PlaySoundStatic("Enemies_SoundRandom22"); 
        gamePlay_SpawnEnemy.canCallEnemies = false;
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave == false);
    }


    /// <summary>
    /// Repeats the guided archer build but onto TowerLand3, where the soldier tower already stands;
    /// a click that hits that tower instead of the land resolves to the tower's land, so either
    /// counts.
    /// </summary>
    IEnumerator BuildTowerArcher2()
    {
        yield return new WaitForSeconds(1f);
        Vector3 pos1 = additionTowerManagerArcher.transform.position;
        Vector3 pos2 = CameraManager.GetCamera("ui").ScreenToWorldPoint(CameraManager.GetCamera("main").WorldToScreenPoint(iTowerLand_Soldier.towerLand.transform.position));
        hand.Hint(pos1, pos2);
        ActiveObject(additionTowerManagerArcher.gameObject, false);
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == additionTowerManagerArcher);
        GetObject.Instance.Active = false;
        ActiveObject(iTowerLand_Soldier.towerLand, false);
        GameObject tower = additionTowerManagerArcher.CreateItem();
        tower.SetActive(false);
        ITowerLand iTowerLand = null;
        while (iTowerLand != iTowerLand_Soldier)
        {
            if (Input.GetMouseButtonUp(0))
            {
                iTowerLand = StaticFunc.GetObjAtPosition<ITowerLand>(CameraManager.GetCamera("main").ScreenToWorldPoint(Input.mousePosition));
                if(iTowerLand == null)
                { 
                    ITower iTower = StaticFunc.GetObjAtPosition<ITower>(CameraManager.GetCamera("main").ScreenToWorldPoint(Input.mousePosition));
                    if(iTower != null)
                    {
                        iTowerLand = iTower.iTowerLand;
                    }
                }
            } 
           
            yield return null;
        }
        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
        tower.SetActive(true);
        iTowerLand_Soldier.BuildTower(tower, 0f);
        hand.Off();
        ActiveObject(null, false);
    }
}
