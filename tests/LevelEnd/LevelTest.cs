using System.Collections.Generic;
using language;
using mainCamera;
using TMPro;
using UnityEngine;

namespace Game.Tests.LevelEnd
{
    /// <summary>
    /// The smallest level scene the end-of-level jobs and the in-level jobs of the level controller
    /// (speed, pause, wiki, life, notices, camera, fort) need: the "main"
    /// and "ui" cameras (the main one with its move, zoom and vibrate parts) and the level object
    /// with GamePlay_Control, its sibling parts and the boards they open. BuildLevel makes the
    /// level object inactive, so a test may add parts first; StartLevel activates it and runs the
    /// first frame.
    /// </summary>
    public abstract class LevelTest : GameTest
    {
        protected Camera mainCam, uiCam;
        protected GameObject level;
        protected GamePlay_Control control;
        protected Board boardSettings, boardLose, boardWin, boardRank;
        protected BoardConfirm boardConfirm;
        protected BoardShowExpHero boardExpHero;
        protected BoardQuestKillEnemies_EndGame boardQuest;
        protected TextMeshPro loseText, healthyText, rankWaveText, rankTimeText, questText;

        protected LevelTest()
        {
            // GameSetup is static game state that no engine reset clears.
            GameSetup.gameMode = GameMode.normal;
            GameSetup.map = 5;
            GameSetup.level = 1;
            mainCam = MakeCamera("main", new Vector3(0, 0, -10));
            uiCam = MakeCamera("ui", new Vector3(0, 100, -10));
            MainCameraParts(mainCam);
        }

        public override void Dispose()
        {
            base.Dispose();
            // LanguageManager keeps the text table it loaded; a test that brings its own drops it.
            Set(typeof(LanguageManager), "languageAssets", null);
            Set(typeof(LanguageManager), "languageSave", null);
        }

        static Camera MakeCamera(string name, Vector3 position)
        {
            GameObject go = new GameObject("Camera " + name);
            go.SetActive(false);
            go.transform.position = position;
            Camera cam = go.AddComponent<Camera>();
            go.AddComponent<CameraManager>().nameCamera = name;
            go.SetActive(true);
            return cam;
        }

        static void MainCameraParts(Camera cam)
        {
            GameObject go = cam.gameObject;
            go.SetActive(false);
            go.tag = "MainCamera";
            go.AddComponent<Camera_Sub>();
            go.AddComponent<Camera_Control>();
            Camera_Move move = go.AddComponent<Camera_Move>();
            move.cameraView = cam;
            Set(move, "bounds", new Bounds(Vector3.zero, new Vector3(40, 20, 0)));
            Camera_Zoom zoom = go.AddComponent<Camera_Zoom>();
            Set(zoom, "cameraView", cam);
            Set(zoom, "zoomSize", new ZoomSize { min = 2 });
            GameObject shake = new GameObject("shake");
            shake.transform.SetParent(go.transform);
            Set(go.AddComponent<Camera_Vibrate>(), "cameraObj", shake);
            Set(go.AddComponent<Camera_SetColor>(), "cameraView", cam);
            go.SetActive(true);
        }

        protected static TextMeshPro Text(Component parent, string name)
        {
            return Child(parent, name).AddComponent<TextMeshPro>();
        }

        protected static T Board<T>(string name) where T : Component
        {
            T board = MakeInactive<T>(name);
            if (!board.GetComponent<Board>()) board.gameObject.AddComponent<Board>();
            return board;
        }

        /// <summary>A button whose sprite the game swaps by index (ButtonAvatar).</summary>
        protected static UIButton.ButtonAvatar Avatar(Component parent, string name, int sprites)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<SpriteRenderer>();
            UIButton.ButtonAvatar avatar = go.AddComponent<UIButton.ButtonAvatar>();
            Sprite[] list = new Sprite[sprites];
            for (int i = 0; i < sprites; i++) list[i] = new Sprite { name = name + i };
            Set(avatar, "sprites", list);
            return avatar;
        }

        protected void BuildLevel()
        {
            control = MakeInactive<GamePlay_Control>("GamePlay");
            level = control.gameObject;
            GamePlay_GameState state = level.AddComponent<GamePlay_GameState>();
            level.AddComponent<GamePlay_Data>();

            upgradeTowerInGame.CircleUpgradeTower_Setup circle = Make<upgradeTowerInGame.CircleUpgradeTower_Setup>("circle upgrade");
            Set(circle, "itemUpgradeTowers", new upgradeTowerInGame.ItemUpgradeTower[0]);
            Set(circle, "allItemUpgrade", new GameObject[0]);
            Set(state, "circleUpgradeTower_Setup", circle);

            GamePlay_Display display = level.AddComponent<GamePlay_Display>();
            healthyText = Text(control, "healthy");
            Set(display, "textCountHealthy", healthyText);
            Set(display, "textCountMoney", Text(control, "money"));
            Set(display, "textCountMap", Text(control, "map"));
            Set(display, "textCountWaves", Text(control, "waves"));
            Set(display, "textCountEnemies", Text(control, "enemies"));
            Set(display, "animatorUI", Child(control, "ui").AddComponent<Animator>());
            Set(display, "animHealthy", Child(control, "anim healthy").AddComponent<Animator>());
            Set(display, "animMoney", Child(control, "anim money").AddComponent<Animator>());
            Set(display, "final", Child(control, "final", false));
            Set(display, "sosObj", Child(control, "sos", false));
            Set(display, "hintNextWaveObj", Child(control, "hint next wave", false));
            Set(display, "bgWaves", Avatar(control, "bg waves", 3));

            GamePlay_HandleBoard handle = level.AddComponent<GamePlay_HandleBoard>();
            BoardSettingsInGame settings = Board<BoardSettingsInGame>("board settings");
            Set(settings, "muteSound", Child(settings, "mute sound", false));
            Set(settings, "muteMusic", Child(settings, "mute music", false));
            boardSettings = settings.GetComponent<Board>();
            BoardLose lose = Board<BoardLose>("board lose");
            loseText = Text(lose, "describe");
            Set(lose, "describe", loseText);
            boardLose = lose.GetComponent<Board>();
            BoardWin win = Board<BoardWin>("board win");
            boardWin = win.GetComponent<Board>();
            boardConfirm = MakeInactive<BoardConfirm>("board confirm");
            Set(boardConfirm, "textDescribe", Text(boardConfirm, "describe"));
            Set(handle, "boardSettings", boardSettings);
            Set(handle, "boardLose", boardLose);
            Set(handle, "boardWin", boardWin);
            Set(handle, "boardConfirm", boardConfirm);
            Set(boardSettings.GetComponent<BoardSettingsInGame>(), "boardConfirm", boardConfirm);

            GamePlay_EndGame endGame = level.AddComponent<GamePlay_EndGame>();
            boardExpHero = MakeInactive<BoardShowExpHero>("board exp hero");
            BoardRankingStistics rank = Board<BoardRankingStistics>("board rank statistics");
            rankWaveText = Text(rank, "wave");
            rankTimeText = Text(rank, "time");
            Set(rank, "waveText", rankWaveText);
            Set(rank, "timeText", rankTimeText);
            boardRank = rank.GetComponent<Board>();
            boardQuest = MakeInactive<BoardQuestKillEnemies_EndGame>("board quest end");
            questText = Text(boardQuest, "notice");
            Set(boardQuest, "textNotice", questText);
            Set(endGame, "boardWin", win);
            Set(endGame, "boardShowExpHero", boardExpHero);
            Set(endGame, "rankingStistics", rank);
            Set(endGame, "boardQuestKillEnemies_EndGame", boardQuest);

            // The spawner is kept switched off: no wave runs unless a test plays one.
            Make<buttonNextWave.NextWaveSettings>();
            level.AddComponent<GamePlay_SpawnEnemy>().enabled = false;
        }

        protected void StartLevel()
        {
            level.SetActive(true);
            Engine.Tick();
        }

        /// <summary>Registers a text table (language "English") and makes LanguageManager read it.</summary>
        protected static void Texts(params string[] keyText)
        {
            LanguageAssets assets = ScriptableObject.CreateInstance<LanguageAssets>();
            assets.languageDefault = "English";
            LanguageAssets.LanguagePack pack = new LanguageAssets.LanguagePack { language = "English" };
            for (int i = 0; i + 1 < keyText.Length; i += 2)
                pack.texts.Add(new LanguageAssets.TextPack { key = keyText[i], text = keyText[i + 1] });
            Set(assets, "languages", new List<LanguageAssets.LanguagePack> { pack });
            Resources.Register("LanguageAssets", assets);
            Set(typeof(LanguageManager), "languageAssets", null);
            Set(typeof(LanguageManager), "languageSave", null);
        }
    }
}
