/*
 * Runs the map 3 tutorial in normal mode. It waits for the hero, places a preset cannon tower, and
 * then teaches two actions tied to wave numbers: using a free item on a marked point at wave 2,
 * and dropping hell fire on TowerLand1 at wave 3. Each lesson follows the same pattern: stop speed
 * and lock the camera, play dialogue, allow only the target collider, point the hand, wait for the
 * pick and the click, then restore. Skip stops the chain and returns the shared state to normal
 * play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Tutorial_Map3 : MonoBehaviour
{
    [SerializeField]
    CharacterTalk girlTalk, bossTalk;
    [SerializeField]
    List<GameObject> listObjectActive = new List<GameObject>();
    [SerializeField]
    Hand hand;
    [SerializeField]
    mainCamera.Camera_Move camera_Move;
    [SerializeField]
    GamePlay_SpawnEnemy gamePlay_SpawnEnemy;
    [SerializeField]
    HeroUI_Instantiate heroUI_Instantiate;


    [SerializeField]
    getTower.AdditionTowerManager additionTowerManagerCannon;
    [SerializeField]
    ItemManager itemManager;
    [SerializeField]
    GameObject itemFreeObj;
    [SerializeField]
    Transform posUseItemFree;
    [SerializeField]
    AdditionHellFireManager additionHellFireManager;
    [SerializeField]
    GameObject skip;
    void Start()
    {
        if (GameSetup.gameMode == GameMode.normal && GameSetup.map == 3)
        {
            StartCoroutine(ActionControl());
            return;
        }
        enabled = false;
    }
    string GetGirlTalk(int talkCount)
    {
        return language.LanguageManager.GetText("girlTalkMap3-talk" + talkCount);
    }
    /// <summary>
    /// The hero is added to the toggled list before anything else, so ActiveObject also controls
    /// its collider. The two lessons run one after the other.
    /// </summary>
    IEnumerator ActionControl()
    {
        yield return new WaitUntil(() => heroUI_Instantiate.hero != null);
        listObjectActive.Add(heroUI_Instantiate.hero);
        yield return new WaitForSeconds(3);
        BuildTowerInit();
        // BuildTowerInit disables every collider. This call turns them all back on, so play is
        // free until a lesson begins.
        ActiveObject(null, true);
        yield return StartCoroutine(UseItem());
        yield return StartCoroutine(UseHellFire());
    }

    /// <summary>
    /// Enables the collider of the entry equal to obj and disables the rest. With revert set, the
    /// result is inverted, so (null, true) enables every entry. Each entry needs a Collider2D.
    /// </summary>
    void ActiveObject(GameObject obj, bool revert)
    {
        for (int i = 0; i < listObjectActive.Count; i++)
        {
            bool isActive = listObjectActive[i] == obj;
            if (revert)
            {
                isActive = !isActive;
            }

            listObjectActive[i].GetComponent<Collider2D>().enabled = isActive;
        }
    }

    ITowerLand iTowerLand_Init
    {
        get
        {
            return map.Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand1");
        }
    }

    /// <summary>
    /// Builds a cannon on TowerLand1 at level 4 with LevelExtra1 2. The levels are set after
    /// CreateItem, which resets them. The tower is added to the toggled list.
    /// </summary>
    void BuildTowerInit()
    {
        GameObject towerObj0 = additionTowerManagerCannon.CreateItem();
        iTowerLand_Init.BuildTower(towerObj0, 0);
        ITower iTower0 = towerObj0.GetComponent<ITower>();
        iTower0.LevelExtra1 = 2;
        iTower0.Level = 4;
        listObjectActive.Add(towerObj0);
        ActiveObject(null, false);
    }

    /// <summary>
    /// Enables enemy calls, points at the first next-wave button once it exists, waits for
    /// canCallWave and then disables calls again.
    /// </summary>
    IEnumerator CallNextWave()
    {
        gamePlay_SpawnEnemy.canCallEnemies = true;
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.fistNextWave);
        hand.Hint(gamePlay_SpawnEnemy.fistNextWave.transform.position);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        hand.Off();
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        gamePlay_SpawnEnemy.canCallEnemies = false;
    }

    /// <summary>
    /// Starts once Waves reaches 2 and a wave can be called. It shows dialogue at zero speed and
    /// enables items. Then it waits for the free item to be picked and for a click within 0.5 units
    /// of posUseItemFree on the main camera.
    /// </summary>
    IEnumerator UseItem()
    {
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.Waves == 2);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        yield return new WaitForSeconds(1);
        camera_Move.Active = false;
        Extension.gamePlay_Control(this).speedGame = 0;
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;
        girlTalk.Talk(GetGirlTalk(1), delegate ()
           {
               Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
           }, 0);
        yield return new WaitUntil(() => girlTalk.closeTalk);
        itemManager.Active = true;
        yield return new WaitForSecondsRealtime(1);

        hand.Hint(itemFreeObj.transform.position);
        ActiveObject(itemFreeObj, false);
        IAdditionManager iAdditionManager = itemFreeObj.GetComponent<IAdditionManager>();
        // Only the free item's collider is on, so the player can pick only that item here.
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == iAdditionManager);

        // Object picking is turned off so that the held item is not swapped while the player
        // clicks the target point.
        GetObject.Instance.Active = false;
        hand.Hint(ChangeToPosUI(posUseItemFree.position));
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("main")), posUseItemFree.position) < .5f);

        hand.Off();
        GetObject.Instance.Active = true;
        camera_Move.Active = true;
        ActiveObject(null, true);
        Extension.gamePlay_Control(this).speedGame = 1;
    }

    /// <summary>
    /// Starts 20 seconds after Waves reaches 3 and a wave can be called. Two chained dialogues run,
    /// and the second one returns the game to playing. Then the hell-fire manager must be picked
    /// and used by clicking within 0.5 units of TowerLand1.
    /// </summary>
    IEnumerator UseHellFire()
    {
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.Waves == 3);
        yield return new WaitUntil(() => gamePlay_SpawnEnemy.canCallWave);
        yield return new WaitForSeconds(20);

        // Leaves only the hell-fire object's collider on. If that object is not in the list, every
        // collider is turned off.
        ActiveObject(additionHellFireManager.gameObject, false);
        yield return new WaitForSeconds(1);
        camera_Move.Active = false;
        Extension.gamePlay_Control(this).speedGame = 0;
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;
        girlTalk.Talk(GetGirlTalk(2), delegate ()
           {
               girlTalk.Talk(GetGirlTalk(3),
                    delegate ()
                    {
                        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
                    }, 0);
           }, 0);
        yield return new WaitUntil(() => girlTalk.closeTalk);
        additionHellFireManager.Open = true;
        yield return new WaitForSecondsRealtime(1);

        hand.Hint(additionHellFireManager.transform.position);
        IAdditionManager iAdditionManager = additionHellFireManager;
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == iAdditionManager);

        GetObject.Instance.Active = false;
        hand.Hint(ChangeToPosUI(iTowerLand_Init.position));
        ActiveObject(iTowerLand_Init.towerLand, false);
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("main")), iTowerLand_Init.position) < .5f);

        hand.Off();
        GetObject.Instance.Active = true;
        camera_Move.Active = true;
        ActiveObject(null, true);
        Extension.gamePlay_Control(this).speedGame = 1;
    }

    /// <summary>
    /// Maps a world point through the main camera to the screen, then back to world space through
    /// the UI camera, so the hand appears over the world object.
    /// </summary>
    Vector3 ChangeToPosUI(Vector3 pos)
    {
        return CameraManager.GetCamera("ui")
             .ScreenToWorldPoint(CameraManager.GetCamera("main")
             .WorldToScreenPoint(pos));
    }
    /// <summary>
    /// Ends the tutorial from any step. It restores camera movement, enemy calls, normal speed, the
    /// playing state, all listed colliders and object picking.
    /// </summary>
    public void Skip()
    {
        // Stops the tutorial coroutine together with the step it is running, so no step undoes
        // what skip restores.
        StopAllCoroutines();
        hand.Off();
        girlTalk.Off();
        bossTalk.Off();
        camera_Move.Active = true;

        skip.SetActive(false);
        gamePlay_SpawnEnemy.canCallEnemies = true;
        Extension.gamePlay_Control(this).speedGame = 1;
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
        ActiveObject(null, true);
        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
    }

    /// <summary>
    /// Converts the mouse position to world space through the given camera.
    /// </summary>
    Vector3 GetMousePosition(Camera camView)
    {
        return camView.ScreenToWorldPoint(Input.mousePosition);
    }
}
