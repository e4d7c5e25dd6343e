/*
 * Builds the world map and the select-map board from bare game objects, fills their fields with
 * the Set helper, then taps through them as a player would and checks what PlayerPrefs, GameSetup
 * and the visible objects hold. WorldMapScene, MakeWorld and MapCamera assemble the scrolled
 * worlds and the camera, and SelectMapBoard assembles the three-difficulty board. Each test sets
 * "MapCurrent" first, because which worlds, maps and difficulties open depends on it. Engine.Tick
 * and Engine.RunUntil advance frames so that zooms, scrolls and scene loads finish before the
 * assertions read their results.
 */
using Game.Tests.Boot;
using TMPro;
using UnityEngine;
using ValnoTec;
using Xunit;

namespace Game.Tests.WorldMap
{
    public class MapTests : SceneTest
    {
        /// <summary>The world map scene: worlds 25.52 apart inside the scrolled viewport.</summary>
        static global::WorldMap WorldMapScene(Camera camera, BoardNotice notice, params World[] worlds)
        {
            // The worlds become children of this object, and the scroll view's content points at
            // it, so scrolling moves every world together.
            GameObject viewPort = new GameObject("viewPort");
            // The scroll view stays inactive until its content and items are assigned, so its
            // start-up never sees empty fields.
            ScrollView scroll = MakeInactive<ScrollView>();
            Set(scroll, "content", viewPort.transform);
            Transform[] items = new Transform[worlds.Length];
            Transform[] marks = new Transform[worlds.Length];
            for (int i = 0; i < worlds.Length; i++)
            {
                worlds[i].transform.SetParent(viewPort.transform);
                // Worlds are spaced 25.52 units apart along x: world 0 sits at 0 and world 1 at
                // 25.52.
                worlds[i].transform.localPosition = new Vector3(25.52f * i, 0, 0);
                items[i] = worlds[i].transform;
                // One mark per world fills posSelectedWorld, so that array is as long as
                // allWorlds.
                marks[i] = new GameObject("mark" + i).transform;
            }
            Set(scroll, "items", items);
            scroll.gameObject.SetActive(true);

            // The Animator is added while the menu is inactive; the first test later reads its
            // "Show" bool.
            UIMenu uiMenu = MakeInactive<UIMenu>();
            uiMenu.gameObject.AddComponent<Animator>();
            uiMenu.gameObject.SetActive(true);
            // The map stays inactive until every field is set, and it is switched on only at the
            // end.
            global::WorldMap map = MakeInactive<global::WorldMap>();
            TextMeshPro title = Text(map, "title");
            title.gameObject.AddComponent<Animator>();
            GameObject selected = Child(map, "selectedWorld");
            selected.AddComponent<Animator>();
            Set(map, "scrollViewMap", scroll);
            Set(map, "cameraMap", camera);
            Set(map, "uiMenu", uiMenu);
            Set(map, "viewPort", viewPort);
            Set(map, "allWorlds", worlds);
            Set(map, "notice", notice);
            Set(map, "titleWorldText", title);
            Set(map, "node", Child(map, "node"));
            Set(map, "selectedWorld", selected);
            Set(map, "posSelectedWorld", marks);
            map.gameObject.SetActive(true);
            return map;
        }

        /// <summary>
        /// Makes an open world with its index, the number of its first map and its title; Set
        /// returns the object it was given, so the world itself is returned.
        /// </summary>
        static World MakeWorld(int index, int mapStart, string title)
        {
            World world = Make<World>("world" + index);
            Set(world, "worldIndex", index);
            Set(world, "mapStart", mapStart);
            Set(world, "titleMap", title);
            Set(world, "open", true);
            return Set(world, "maskWorldAnim", world.gameObject.AddComponent<Animator>());
        }

        /// <summary>
        /// Size 5 is the zoomed-in view: the map zooms out to 7.5 on a first tap and back to 5 once
        /// a world is picked.
        /// </summary>
        static Camera MapCamera()
        {
            Camera camera = Make<Camera>("cameraMap");
            camera.orthographicSize = 5;
            return camera;
        }

        /// <summary>The select-map board: three difficulties with their locks, stars and buttons.</summary>
        static GameObject SelectMapBoard()
        {
            // The board is inactive so its three components are wired before any of them runs; a
            // test activates it when needed.
            GameObject board = new GameObject("boardSelectMap");
            board.SetActive(false);
            BoardSelectMap_Setup setup = board.AddComponent<BoardSelectMap_Setup>();
            board.AddComponent<BoardSelectMap_Control>();
            board.AddComponent<BoardSelectMap_Handle>();
            Set(setup, "mapPreview", Child(setup, "preview").AddComponent<SpriteRenderer>());
            Set(setup, "titleText", Text(setup, "title"));
            TextMeshPro description = Text(setup, "description");
            description.gameObject.AddComponent<Animator>();
            Set(setup, "descriptionText", description);
            // Index 0 to 2 holds the three difficulties, from normal up to very hard.
            GameObject[] locks = new GameObject[3], stars = new GameObject[3];
            UIButton.ButtonAvatar[] buttons = new UIButton.ButtonAvatar[3];
            for (int i = 0; i < 3; i++)
            {
                locks[i] = Child(setup, "lock" + i);
                stars[i] = Child(setup, "stars" + i);
                BoardSelectMap_StarSetup starSetup = stars[i].AddComponent<BoardSelectMap_StarSetup>();
                Set(starSetup, "stars", new[] { Child(starSetup, "s1"), Child(starSetup, "s2"), Child(starSetup, "s3") });
                // Each difficulty button has sprites "0" and "1", and SpriteOf reports which one
                // is showing.
                buttons[i] = Avatar(setup, "avatar", "0", "1");
            }
            Set(setup, "lockLevels", locks);
            Set(setup, "starLevel", stars);
            Set(setup, "iconButtonSelectLevel", buttons);
            return board;
        }

        [Fact]
        public void SelectingACentredOpenWorldKeepsItsIndex()
        {
            // MapCurrent 15 is past Ice Land's first map, 13, so that world has been reached.
            PlayerPrefs.SetInt("MapCurrent", 15);
            Camera camera = MapCamera();
            World first = MakeWorld(0, 1, "Green Land"), second = MakeWorld(1, 13, "Ice Land");
            global::WorldMap map = WorldMapScene(camera, Notice(), first, second);
            // One tick lets the map start before it is tapped.
            Engine.Tick();

            // The first tap zooms out and scrolls to the world, the second picks it.
            map.SelectWorld(second);
            // Waits, up to a limit of 5, for the zoom out to 7.5 and for the title to name the
            // tapped world.
            Assert.True(Engine.RunUntil(() => camera.orthographicSize == 7.5f && TextOf(map, "titleWorldText") == "Ice Land", 5));
            Engine.Tick();
            map.SelectWorld(second);

            // The picked world's index, 1, is saved, and the camera then zooms back in while the
            // menu is shown.
            Assert.Equal(1, PlayerPrefs.GetInt("WorldIndex"));
            Assert.True(Engine.RunUntil(() => camera.orthographicSize == 5, 5));
            Assert.True(Get<UIMenu>(map, "uiMenu").GetComponent<Animator>().GetBool("Show"));
        }

        [Fact]
        public void WorldBeforeItsFirstMapIsComingSoon()
        {
            // MapCurrent 12 is one short of Ice Land's first map, 13, so the second tap is
            // refused.
            PlayerPrefs.SetInt("MapCurrent", 12);
            Camera camera = MapCamera();
            World locked = MakeWorld(1, 13, "Ice Land");
            BoardNotice notice = Notice();
            global::WorldMap map = WorldMapScene(camera, notice, MakeWorld(0, 1, "Green Land"), locked);
            Engine.Tick();

            map.SelectWorld(locked);
            Assert.True(Engine.RunUntil(() => camera.orthographicSize == 7.5f && TextOf(map, "titleWorldText") == "Ice Land", 5));
            Engine.Tick();
            map.SelectWorld(locked);

            Assert.Equal("COMING SOON", TextOf(notice, "describeText"));
            // WorldIndex stays 0 because the refused world is never saved.
            Assert.Equal(0, PlayerPrefs.GetInt("WorldIndex"));
        }

        [Fact]
        public void ChoosingAMapOpensItsBoardAndALockedMapIsHidden()
        {
            // With MapCurrent 5, map 9 is past it and map 3 is within it.
            PlayerPrefs.SetInt("MapCurrent", 5);
            // A map past the current one is hidden after its first frame, so it cannot be chosen.
            TargetMap_Control locked = Make<TargetMap_Control>("map9");
            locked.map = 9;
            // One frame runs the target's start-up, and that start-up hides it.
            Engine.Tick();
            Assert.False(locked.gameObject.activeSelf);

            GameObject board = SelectMapBoard();
            GameObject[] buttons = { new GameObject("buttonHero"), new GameObject("buttonShop") };
            Menu_BoardManager menu = Make<Menu_BoardManager>();
            Set(menu, "boardSelectMap", board);
            Set(menu, "buttons", buttons);
            TargetMap_Control open = Make<TargetMap_Control>("map3");
            Set(open, "menu_BoardManager", menu);
            open.map = 3;

            // Choosing opens the board, hides the hero and shop buttons, titles the board "3. …"
            // and stores map 3 in GameSetup.
            open.OnChoose();
            Assert.True(board.activeSelf);
            Assert.False(buttons[0].activeSelf || buttons[1].activeSelf);
            Assert.StartsWith("3. ", TextOf(board.GetComponent<BoardSelectMap_Setup>(), "titleText"));
            Assert.Equal(3, GameSetup.map);
        }

        [Fact]
        public void ChosenDifficultyIsPlayed()
        {
            PlayerPrefs.SetInt("MapCurrent", 5);
            // Stores stars for map 3 so that, as the lock checks below show, hard opens while very
            // hard stays locked.
            StaticData.SetStarOfMap(3, 1, 2);
            GameObject board = SelectMapBoard();
            board.SetActive(true);
            BoardSelectMap_Setup setup = board.GetComponent<BoardSelectMap_Setup>();
            // Setup runs once for every map up to StaticData.maxMap before map 3 is selected.
            for (int map = 1; map <= StaticData.maxMap; map++) setup.Setup(map); // each map ships its MapDatabase
            board.GetComponent<BoardSelectMap_Control>().SelectMap(3);
            GameObject[] locks = Get<GameObject[]>(setup, "lockLevels");
            // Normal has stars, so hard is open; very hard waits for stars on hard.
            Assert.False(locks[1].activeSelf);
            Assert.True(locks[2].activeSelf);

            // Level 2 is accepted; level 3 is locked, so GameSetup and the saved level stay at 2.
            setup.level = 2;
            setup.level = 3;

            Assert.Equal(2, GameSetup.level);
            Assert.Equal(2, StaticData.GetLevelMap(3));
            // The hard button shows sprite "1", and the description shows the unlock hint built
            // from "requestUnlockMode" with "@" replaced by the lower-cased name of hard.
            Assert.Equal("1", SpriteOf(Get<UIButton.ButtonAvatar[]>(setup, "iconButtonSelectLevel")[1]));
            string hint = language.LanguageManager.GetText("requestUnlockMode").Replace("@", language.LanguageManager.GetText("hard").ToLower());
            Assert.Equal(hint, TextOf(setup, "descriptionText"));
            // PlayGame loads GamePlay, which becomes the active scene after one tick, with normal
            // mode, map 3 and level 2.
            board.GetComponent<BoardSelectMap_Handle>().PlayGame();
            Engine.Tick();
            Assert.Equal("GamePlay", Engine.ActiveScene);
            Assert.Equal((GameMode.normal, 3, 2), (GameSetup.gameMode, GameSetup.map, GameSetup.level));
        }
    }
}
