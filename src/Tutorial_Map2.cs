/*
 * Runs the scripted tutorial for map 2 in normal mode as one chain of coroutines. Start launches
 * ActionControl. It builds preset towers and then leads the player through dialogue, calling a
 * wave, upgrading the wizard tower, a full-map arrow strike, placing and moving the hero, and
 * casting a hero skill. Each step narrows input with ActiveObject, which turns on only the
 * target's collider in listObjectActive. The hand then points at the target, and the step waits on
 * shared game state (gameState, speedGame, spawn flags, selections) before restoring it. Skip
 * stops the chain and resets all of these shared settings for normal play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using upgradeTowerInGame;
using tower;

public class Tutorial_Map2 : MonoBehaviour
{
    [SerializeField]
    CharacterTalk girlTalk, bossTalk;
    [SerializeField]
    List<GameObject> listObjectActive = new List<GameObject>();
    [SerializeField]
    Hand hand;
    [SerializeField]
    mainCamera.Camera_ZoomStart camera_ZoomStart;
    [SerializeField]
    mainCamera.Camera_Move camera_Move;
    [SerializeField]
    GamePlay_SpawnEnemy gamePlay_SpawnEnemy;
    [SerializeField]
    CircleUpgradeTower_Setup circleUpgradeTower_Setup;

    /// <summary>
    /// Set by BuildTowerInit. UpgradeTower waits on its level, so BuildTowerInit must run first.
    /// </summary>
    ITower iTowerWizart; [SerializeField]
    getTower.AdditionTowerManager additionTowerManagerArcher;
    [SerializeField]
    getTower.AdditionTowerManager additionTowerManagerWizart;
    [SerializeField]
    getTower.AdditionTowerManager additionTowerManagerSoldier;
    [SerializeField]
    GameObject iconUpgradeTower2;
    [SerializeField]
    HeroFireArrowFullMap heroFireArrowFullMap;
    [SerializeField]
    HeroUI_Setup heroUI_Setup;
    [SerializeField]
    HeroUI_Instantiate heroUI_Instantiate;
    [SerializeField]
    HeroUI_ReloadSkill heroUI_ReloadSkill;
    [SerializeField]
    GameObject skill, skillUsed;
    [SerializeField]
    GameObject skip;
    /// <summary>
    /// The tutorial only runs on map 2 in normal mode. Otherwise the component disables itself and
    /// does nothing more.
    /// </summary>
    void Start()
    {
        if (GameSetup.gameMode == GameMode.normal && GameSetup.map == 2)
        {
            StartCoroutine(ActionControl());
            return;
        }
        enabled = false;
    }
    string GetGirlTalk(int talkCount)
    {
        return language.LanguageManager.GetText("girlTalkMap2-talk" + talkCount);
    }
    string GetBossTalk(int talkCount)
    {
        return language.LanguageManager.GetText("bossTalkMap2-talk" + talkCount);
    }
    /// <summary>
    /// Master sequence of the tutorial. Each sub-step is awaited with yield return StartCoroutine,
    /// so the steps run strictly in order. Because everything hangs off this one coroutine,
    /// StopAllCoroutines in Skip ends the whole tutorial.
    /// </summary>
    IEnumerator ActionControl()
    {
        // Waits until the end of the first frame, after other components' Start calls, so the
        // overrides below are not reset by them.
        yield return new WaitForEndOfFrame();
        camera_ZoomStart.nextStep = false;
        camera_Move.Active = false;
        gamePlay_SpawnEnemy.canCallEnemies = false;
        circleUpgradeTower_Setup.Open(false);
        // Passing null with revert false disables every listed collider, because no entry equals
        // null.
        ActiveObject(null, false);
        yield return new WaitForSeconds(3);
        // The preset towers are placed before any skip decision. They therefore remain even when
        // the tutorial is skipped right afterwards.
        yield return StartCoroutine(BuildTowerInit());

        if (GameSetup.level == 1)
        {
            // On level 1 the skip button is shown only when StaticData.mapCurrent is greater than
            // the current map.
            skip.SetActive(StaticData.mapCurrent > GameSetup.map);
        }
        else
        {
            // On any other level the scripted part is dropped at once. Skip stops this coroutine,
            // so the steps below never run.
            Skip();
        }
        yield return new WaitForSeconds(1);

        // Chained dialogue: the boss line opens only from the girl's close callback. The boss
        // callback then switches gameState to playing.
        girlTalk.Talk(GetGirlTalk(1),
             delegate ()
             {
                 bossTalk.Talk(GetBossTalk(1),
                     delegate ()
                     {
                         Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
                     }, 0);
             }, 0);
        // Waits for the boss dialogue to close before releasing control back to the free game
        // state.
        yield return new WaitUntil(() => bossTalk.closeTalk);
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;

        yield return new WaitForSeconds(1);
        gamePlay_SpawnEnemy.canCallEnemies = true;
        camera_Move.Active = true;
        ActiveObject(null, false);

        yield return StartCoroutine(CallNextWave());
        yield return new WaitForSeconds(15);
        // Pauses the game and waits one second in real time, so the wait is not affected by
        // Time.timeScale.
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.pause;
        yield return new WaitForSecondsRealtime(1);
        girlTalk.Talk(GetGirlTalk(2),
             delegate ()
             {
                 Extension.gamePlay_Control(this).speedGame = 0;
             }, 0);
        // Holds until the girl's callback has set speedGame to 0, which happens only after her
        // talk closes.
        yield return new WaitUntil(() => Extension.gamePlay_Control(this).speedGame == 0);

        // The next three steps run back to back: upgrade, then the arrow strike, then hero
        // placement.
        yield return StartCoroutine(UpgradeTower());
        yield return StartCoroutine(CallItemFullMap());
        yield return StartCoroutine(CallHero());

        // Stops game speed again before the third dialogue; MoveHero is reached only after this
        // dialogue closes.
        Extension.gamePlay_Control(this).speedGame = 0;
        girlTalk.Talk(GetGirlTalk(3), null, 0);
        yield return new WaitUntil(() => girlTalk.closeTalk);

        yield return StartCoroutine(MoveHero());
        yield return new WaitForSeconds(1);
        yield return StartCoroutine(CallNextWave());
        gamePlay_SpawnEnemy.canCallEnemies = true;
        yield return new WaitForSeconds(20);

        yield return StartCoroutine(HeroUseSkill());

        yield return new WaitForSeconds(5);
        Extension.gamePlay_Control(this).speedGame = 0;
        girlTalk.Talk(GetGirlTalk(4),
             delegate ()
             {
                 Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
                 Extension.gamePlay_Control(this).speedGame = 1;
                 Skip();
             }, 0);
    }

    /// <summary>
    /// Enables the collider of the entry equal to obj and disables all others. With revert set, the
    /// result is inverted. For example, (tower, false) leaves only tower clickable, (null, true)
    /// enables all entries, and (tower, true) enables everything except tower.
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

    /// <summary>
    /// Looks up the tower land named TowerLand1 in the map's list on every access. Find returns
    /// null when no land has that name.
    /// </summary>
    ITowerLand iTowerLand_Init
    {
        get
        {
            return map.Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand1");
        }
    }

    ITowerLand iTowerLand_Soldier
    {
        get
        {
            return map.Map_Sub.Instance.ListTowerLand.Find(x => x.towerLand.name == "TowerLand4");
        }
    }

    /// <summary>
    /// Builds the starting towers: an archer (level 5, LevelExtra2 2) and the wizard (level 2) on
    /// TowerLand1, then a soldier (level 4, LevelExtra1 2) on TowerLand4. CreateItem resets levels
    /// to 1 and extras to 0, so these values must be set after creation.
    /// </summary>
    IEnumerator BuildTowerInit()
    {
        GameObject towerObj0 = additionTowerManagerArcher.CreateItem();
        ITower iTower0 = towerObj0.GetComponent<ITower>();
        iTowerLand_Init.BuildTower(towerObj0, 0);
        iTower0.LevelExtra2 = 2;
        iTower0.Level = 5;

        GameObject towerObj1 = additionTowerManagerWizart.CreateItem();
        iTowerLand_Init.BuildTower(towerObj1, 0);
        iTowerWizart = towerObj1.GetComponent<ITower>();
        // Starts the wizard at level 2. UpgradeTower later waits for level 3, so one upgrade
        // completes that step.
        iTowerWizart.Level = 2;
        yield return new WaitForSeconds(.5f);

        GameObject towerObj2 = additionTowerManagerSoldier.CreateItem();
        iTowerLand_Soldier.BuildTower(towerObj2, 0);
        ITower iTower2 = towerObj2.GetComponent<ITower>();
        iTower2.LevelExtra1 = 2;
        iTower2.Level = 4;
        // Disables all listed colliders so the player cannot select anything until a step enables
        // a target.
        ActiveObject(null, false);
    }

    /// <summary>
    /// Opens enemy calling and points the hand at the first next-wave button once it exists. It
    /// then waits for canCallWave and turns calling off again. The UnityEngine.Object null check
    /// makes the first wait hold until fistNextWave is assigned.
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
    /// Guides one tower upgrade. First only TowerLand1 is clickable and the camera is locked until
    /// that land is selected. Then tower selection is frozen and only the upgrade icon is
    /// clickable, until the wizard reaches level 3.
    /// </summary>
    IEnumerator UpgradeTower()
    {
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
        ActiveObject(iTowerLand_Init.towerLand, false);
        // The land is in world space while the hand is drawn by the UI camera, so the point is
        // mapped through ChangeToPosUI.
        hand.Hint(ChangeToPosUI(iTowerLand_Init.towerLand.transform.position));
        camera_Move.Active = false;
        yield return new WaitUntil(() => SelectTower.Instance.iTowerLand == iTowerLand_Init);

        // Freezes SelectTower so the selection stays open while the player presses the upgrade
        // icon.
        SelectTower.Instance.Active = false;
        hand.Hint(ChangeToPosUI(iconUpgradeTower2.transform.position));
        ActiveObject(iconUpgradeTower2, false);
        yield return new WaitUntil(() => iTowerWizart.Level == 3);

        hand.Off();
        SelectTower.Instance.Active = true;
        SelectTower.Instance.UnSelect();
        Extension.gamePlay_Control(this).speedGame = 1;
        // Re-enables every listed collider so normal play can resume.
        ActiveObject(null, true);
        gamePlay_SpawnEnemy.canCallEnemies = true;
        camera_Move.Active = true;
    }

    /// <summary>
    /// Waits for canCallWave to go false, then after 1 second stops enemy calls. Another 25 seconds
    /// later, it strikes every Enemy_Control present at that moment with the full-map arrow and
    /// waits 1.5 seconds for the effect.
    /// </summary>
    IEnumerator CallItemFullMap()
    {
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;
        yield return new WaitUntil(() => !gamePlay_SpawnEnemy.canCallWave);

        yield return new WaitForSeconds(1);
        gamePlay_SpawnEnemy.canCallEnemies = false;

        yield return new WaitForSeconds(25);
        // Only enemies alive at this instant are collected; later spawns are not hit.
        Enemy_Control[] enemies = FindObjectsOfType<Enemy_Control>();
        heroFireArrowFullMap.Attack(enemies);
        AudioManager.PlaySoundStatic("FireArrowFullMap");

        yield return new WaitForSeconds(1.5f);
    }

    /// <summary>
    /// Turns on the hero UI and waits until a hero is instantiated. It then walks the hero to (0,
    /// -1, -1) with attacks and object picking disabled. The coroutine ends only when the move
    /// callback sets heroMoveComplete. Skip also starts this when no hero exists.
    /// </summary>
    IEnumerator CallHero()
    {
        yield return null;
        heroUI_Setup.Active = true;
        yield return new WaitUntil(() => heroUI_Instantiate.hero != null);
        // The hero joins the toggled list, so later ActiveObject calls also control the hero's
        // collider.
        listObjectActive.Add(heroUI_Instantiate.hero);
        yield return new WaitForSeconds(1);
        bool heroMoveComplete = false;
        IHero iHero = heroUI_Instantiate.hero.GetComponent<IHero>();
        iHero.SetCanAttack(false);
        iHero.StopAction();
        GetObject.Instance.Active = false;
        // MoveTo's return value becomes the hero's stand position. The callback restores idle,
        // attacking and picking once the move finishes.
        iHero.posStand = iHero.MoveTo(new Vector3(0, -1, -1), delegate (bool arrived)
        {
            iHero.IdleAction();
            iHero.SetCanAttack(true);
            GetObject.Instance.Active = true;
            heroMoveComplete = true;
        });
        yield return new WaitUntil(() => heroMoveComplete);
    }

    /// <summary>
    /// Makes only the hero clickable and waits until GetObject picks the hero's IAdditionManager.
    /// It then waits for a click within 0.5 world units of (4, 0, 0) on the main camera and sends
    /// the hero there. This coroutine does not wait for the move to finish.
    /// </summary>
    IEnumerator MoveHero()
    {
        camera_Move.Active = false;
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
        ActiveObject(heroUI_Instantiate.hero, false);
        GetObject.Instance.Active = true;
        hand.Hint(ChangeToPosUI(heroUI_Instantiate.hero.transform.position));
        IAdditionManager iAdditionManager = heroUI_Instantiate.hero.GetComponent<IAdditionManager>();
        yield return new WaitUntil(() => GetObject.Instance.iAdditionManager == iAdditionManager);
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;
        Vector3 posMoveTo = new Vector3(4, 0, 0);
        hand.Hint(ChangeToPosUI(posMoveTo));
        // Vector2.Distance drops z, so only the x and y of the click and the target are compared.
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("main")), posMoveTo) < .5f);
        hand.Off();
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
        Extension.gamePlay_Control(this).speedGame = 1;
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;

        IHero iHero = heroUI_Instantiate.hero.GetComponent<IHero>();
        iHero.SetCanAttack(false);
        iHero.StopAction();
        // Attacking is off during the walk and is restored by the arrival callback.
        iHero.posStand = iHero.MoveTo(posMoveTo, delegate (bool arrived)
        {
            iHero.IdleAction();
            iHero.SetCanAttack(true);
        });
    }

    /// <summary>
    /// Shows the fifth dialogue at zero speed, then requires two clicks checked with the UI camera:
    /// one on the skill button and one on the skillUsed spot. After that it fires hero skill 2
    /// there and starts the button's reload display using the hero's data.
    /// </summary>
    IEnumerator HeroUseSkill()
    {
        GetObject.Instance.Active = false;
        Extension.gamePlay_Control(this).speedGame = 0;
        girlTalk.Talk(GetGirlTalk(5), null, 0);
        yield return new WaitUntil(() => girlTalk.closeTalk);
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
        yield return new WaitForSecondsRealtime(1);

        hand.Hint(skill.transform.position);
        ActiveObject(skill, false);
        // Each click must land within 0.5 units of the target, measured in UI camera space on x
        // and y.
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("ui")), skill.transform.position) < .5f);

        hand.Hint(skillUsed.transform.position);
        yield return new WaitUntil(() => Input.GetMouseButtonDown(0) && Vector2.Distance(GetMousePosition(CameraManager.GetCamera("ui")), skillUsed.transform.position) < .5f);
        IHero iHero = heroUI_Instantiate.hero.GetComponent<IHero>();
        // The skill duration comes from heroData. The reload display receives the same duration
        // plus the reload time, which keeps the button and the skill in step.
        iHero.SkillHero.hero_Skill2.Action(skillUsed.transform.position, iHero.heroData.timeSkill2);
        heroUI_ReloadSkill.ReloadSkill(iHero.heroData.timeSkill2, iHero.heroData.timeReloadSkill2);
        hand.Off();
        Extension.gamePlay_Control(this).speedGame = 1;
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;
    }

    /// <summary>
    /// Maps a world point to the same on-screen spot in the UI camera's space: first world to
    /// screen through the main camera, then screen to world through the UI camera.
    /// </summary>
    Vector3 ChangeToPosUI(Vector3 pos)
    {
        return CameraManager.GetCamera("ui")
             .ScreenToWorldPoint(CameraManager.GetCamera("main")
             .WorldToScreenPoint(pos));
    }

    /// <summary>
    /// Ends the tutorial from any step and resets the shared state: hand and talks off, camera
    /// movement, enemy calls, normal speed, playing state, all colliders, tower selection, the
    /// upgrade circle and object picking.
    /// </summary>
    public void Skip()
    {
        // Stops the tutorial coroutine together with the step it is running, so no step undoes
        // what skip restores.
        StopAllCoroutines();
        if (!heroUI_Instantiate.hero)
        {
            // Started after StopAllCoroutines so that the stop does not cancel it. It gives a hero
            // when the tutorial was skipped before one existed.
            StartCoroutine(CallHero());
        }
        hand.Off();
        girlTalk.Off();
        bossTalk.Off();
        camera_Move.Active = true;

        skip.SetActive(false);
        gamePlay_SpawnEnemy.canCallEnemies = true;
        Extension.gamePlay_Control(this).speedGame = 1;
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.playing;
        // Re-enables every listed collider, including the hero's once it has been appended.
        ActiveObject(null, true);

        SelectTower.Instance.Active = true;
        circleUpgradeTower_Setup.Open(true);

        GetObject.Instance.Active = true;
        GetObject.Instance.iAdditionManager = GetObject.Instance.iAdditionManager;
        // Enables the hero's collider directly because a hero created by the CallHero restarted
        // above is not yet in listObjectActive.
        if (heroUI_Instantiate.hero)
        {
            heroUI_Instantiate.hero.GetComponent<Collider2D>().enabled = true;
        }
    }

    /// <summary>
    /// Converts the mouse position to world space for the given camera. Callers pass the main
    /// camera for map points and the UI camera for UI buttons.
    /// </summary>
    Vector3 GetMousePosition(Camera camView)
    {
        return camView.ScreenToWorldPoint(Input.mousePosition);
    }
}
