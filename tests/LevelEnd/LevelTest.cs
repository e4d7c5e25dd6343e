/*
 * Gives end-of-level and in-level tests a base that puts the level together by hand. The
 * constructor sets the map and the two cameras, BuildLevel adds the game parts and fills their
 * board fields by name, and StartLevel has to follow to wake them. Tests keep the protected fields
 * to reach the boards and texts they assert on. Texts swaps in a language table for tests that
 * read localized strings.
 */
using System.Collections.Generic;
using language;
using TMPro;
using UnityEngine;

namespace Game.Tests.LevelEnd
{
    /// <summary>
    /// The smallest level scene the end-of-level jobs and the in-level jobs of the level controller
    /// (speed, pause, wiki, life, notices, camera, fort) need: map 5, the "main" and "ui" cameras
    /// and the level object with GamePlay_Control, its sibling parts and the boards they open.
    /// BuildLevel makes the level object inactive, so a test may add parts first; StartLevel
    /// activates it and runs the first frame.
    /// </summary>
    public abstract class LevelTest : LevelParts
    {
        /// <summary>
        /// The constructor fills the cameras and BuildLevel fills the rest, so these stay null in a
        /// test that never calls BuildLevel.
        /// </summary>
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
            // xUnit makes a new instance for each test, so every test body starts with map 5 set
            // and both cameras in place, the UI one 100 units above the main one.
            GameSetup.map = 5;
            mainCam = LevelCamera("main", new Vector3(0, 0, -10), true);
            uiCam = LevelCamera("ui", new Vector3(0, 100, -10), false);
        }

        protected static T Board<T>(string name) where T : Component
        {
            // A Board is added only when none is found, so a T that is itself a Board does not get
            // a second one.
            T board = MakeInactive<T>(name);
            if (!board.GetComponent<Board>()) board.gameObject.AddComponent<Board>();
            return board;
        }

        protected void BuildLevel()
        {
            // Every part below is added and wired while the level object is inactive, so their
            // Awake and OnEnable see filled fields once StartLevel activates it.
            control = MakeInactive<GamePlay_Control>("GamePlay");
            level = control.gameObject;
            GamePlay_GameState state = level.AddComponent<GamePlay_GameState>();
            level.AddComponent<GamePlay_Data>();

            upgradeTowerInGame.CircleUpgradeTower_Setup circle = Make<upgradeTowerInGame.CircleUpgradeTower_Setup>("circle upgrade");
            Set(circle, "itemUpgradeTowers", new upgradeTowerInGame.ItemUpgradeTower[0]);
            Set(circle, "allItemUpgrade", new GameObject[0]);
            Set(state, "circleUpgradeTower_Setup", circle);

            // Tests that change lives read them back through this text.
            healthyText = Get<TextMeshPro>(Display(level), "textCountHealthy");

            GamePlay_HandleBoard handle = level.AddComponent<GamePlay_HandleBoard>();
            // Each board is made inactive and passed to the board handler; the settings board also
            // gets the confirm board it opens.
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
            boardConfirm = Confirm();
            Set(handle, "boardSettings", boardSettings);
            Set(handle, "boardLose", boardLose);
            Set(handle, "boardWin", boardWin);
            Set(handle, "boardConfirm", boardConfirm);
            Set(boardSettings.GetComponent<BoardSettingsInGame>(), "boardConfirm", boardConfirm);

            // End-of-game parts: the win board goes in as its BoardWin component, while the
            // handler above got its Board.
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
            // Activating the level wakes its parts, and one Tick runs their first frame.
            level.SetActive(true);
            Engine.Tick();
        }

        /// <summary>Registers a text table (language "English") and makes LanguageManager read it.</summary>
        protected static void Texts(params string[] keyText)
        {
            LanguageAssets assets = ScriptableObject.CreateInstance<LanguageAssets>();
            assets.languageDefault = "English";
            LanguageAssets.LanguagePack pack = new LanguageAssets.LanguagePack { language = "English" };
            // Entries are read in key, text pairs; an odd last entry has no text and is skipped.
            for (int i = 0; i + 1 < keyText.Length; i += 2)
                pack.texts.Add(new LanguageAssets.TextPack { key = keyText[i], text = keyText[i + 1] });
            Set(assets, "languages", new List<LanguageAssets.LanguagePack> { pack });
            // Registered as the LanguageAssets resource; both static caches of LanguageManager are
            // then cleared, so the next lookup loads this table and not one left by an earlier
            // test.
            Resources.Register("LanguageAssets", assets);
            Set(typeof(LanguageManager), "languageAssets", null);
            Set(typeof(LanguageManager), "languageSave", null);
        }
    }
}
