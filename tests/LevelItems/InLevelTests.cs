/*
 * Exercises the level controller's in-level features on the hand-built level of LevelTest: game
 * speed, pause and resume, the replay and home confirms, the enemy wiki, the life regained by
 * video, the gems gift, the new-hero notice, and camera pan and pinch zoom. Each test calls
 * BuildLevel, adds and wires the part under test while the level is still inactive, then calls
 * StartLevel. The Drag helper and the Input and Engine calls play the player's input and the
 * passing of time. Time.timeScale and the controller's GameState are the shared state that most
 * tests check.
 */
using Game.Tests.LevelEnd;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using GameState = GamePlay_GameState.GameState;

namespace Game.Tests.LevelItems
{
    /// <summary>In-level jobs that need the level controller, its boards and the camera (LevelTest).</summary>
    public class InLevelTests : LevelTest
    {
        [Fact]
        public void SpeedButtonTogglesTimeScaleBetweenOneAndTwo()
        {
            BuildLevel();
            GamePlay_SpeedGameControl speed = level.AddComponent<GamePlay_SpeedGameControl>();
            UIButton.ButtonAvatar button = Avatar(control, "speed", "speed0", "speed1");
            Set(speed, "buttonSpeed", button);
            StartLevel();

            // Each call flips the speed: 1 to 2 shows the speed1 sprite, and 2 back to 1 shows
            // speed0.
            speed.ChangeSpeed();
            Assert.Equal(2f, Time.timeScale);
            Assert.Equal("speed1", button.GetComponent<SpriteRenderer>().sprite.name);
            speed.ChangeSpeed();
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("speed0", button.GetComponent<SpriteRenderer>().sprite.name);
        }

        [Fact]
        public void PauseOpensSettingsStopsTimeAndResumeKeepsTheSpeed()
        {
            BuildLevel();
            level.AddComponent<GamePlay_Handle>();
            StartLevel();
            BoardSettingsInGame settings = boardSettings.GetComponent<BoardSettingsInGame>();

            control.PauseGame();
            Assert.False(boardSettings.isOpen); // the level starts a second after it loads
            // After 1.1 s the level has started, so the next PauseGame takes effect; speedGame is
            // set to 2 first so that resuming is seen to restore 2, not 1.
            Engine.Run(1.1f);
            control.speedGame = 2;

            control.PauseGame();
            Assert.True(boardSettings.isOpen);
            Assert.Equal(GameState.pause, control.gameState);
            Assert.Equal(0f, Time.timeScale);
            // One frame with time stopped; muting sound then sets the sound volume to 0 and shows
            // the mute mark.
            Engine.Tick();
            settings.ChangeSound();
            Assert.Equal(0f, AudioManager.VolumeSound);
            Assert.True(Get<GameObject>(settings, "muteSound").activeSelf);

            // Resuming closes the board and sets timeScale back to speedGame, here 2.
            control.ResumeGame();
            Assert.False(boardSettings.isOpen);
            Assert.Equal(2f, Time.timeScale);

            // Losing app focus opens the settings board and stops time just as pausing does.
            Engine.SetFocus(false);
            Assert.True(boardSettings.isOpen);
            Assert.Equal(0f, Time.timeScale);
        }

        [Theory]
        [InlineData("Replay", "Replay?", "GamePlay")]
        [InlineData("BackToMap", "Home?", "GameMenu")]
        public void ReplayAndBackToMapAskFirst(string button, string question, string scene)
        {
            // The confirm questions come from this table, looked up by key.
            Texts("replayRequest", "Replay?", "homeRequest", "Home?");
            Engine.StartScene("GamePlay");
            BuildLevel();
            StartLevel();

            // Calls the settings board's method named by button, Replay or BackToMap, which opens
            // the confirm board.
            Call(boardSettings.GetComponent<BoardSettingsInGame>(), button);
            Assert.True(boardConfirm.gameObject.activeSelf);
            Assert.Equal(question, Get<TextMeshPro>(boardConfirm, "textDescribe").text);
            // A frame later the level is still there: nothing loads before OK.
            Engine.Tick();
            Assert.True(control);

            // OK loads the target scene; after a frame it is active and the controller is
            // destroyed, which Unity's bool check reads as false.
            boardConfirm.OK();
            Engine.Tick();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
            Assert.False(control);
        }

        [Fact]
        public void WikiButtonShowsTheNewEnemyAndPausesUntilClosed()
        {
            GameSetup.map = 4;
            EnemyData orc = EnemyInfo(7, "Orc", maxHp: 300, damage: 1000, timeAttack: 0.8f);
            BuildLevel();
            GamePlay_ShowWiki showWiki = level.AddComponent<GamePlay_ShowWiki>();
            BoardWiki wiki = Wiki(out GameObject[] pages);
            // The page's default entry is another enemy, not yet seen.
            PageEnemies page = EnemiesPage(pages[2], EnemyInfo(8, "Goblin"));
            TextMeshPro nameText = Get<TextMeshPro>(page, "nameText"), hpText = Get<TextMeshPro>(page, "hpText"),
                damageText = Get<TextMeshPro>(page, "damageText"), speedText = Get<TextMeshPro>(page, "speedAttackText");
            GameObject button = Child(control, "button wiki enemies", false);
            Set(showWiki, "boardWiki", wiki);
            Set(showWiki, "pageEnemies", page);
            Set(showWiki, "buttonShowWikiEnemies", button);
            StartLevel();

            // After the enemy is called, the wiki button shows within 4.1 s.
            control.onCallEnemy(orc); // as the spawner does for each enemy it calls
            Engine.Run(4.1f);
            Assert.True(button.activeSelf);

            // Opening the wiki shows the enemies page, the third, with the Orc's data in place of
            // the Goblin default, and pauses the game.
            showWiki.ShowWikiEnemies();
            Assert.True(wiki.gameObject.activeSelf);
            Assert.True(pages[2].activeSelf);
            Assert.Equal("Orc", nameText.text);
            Assert.Equal("300", hpText.text);
            Assert.Equal("3 - 7", damageText.text);
            // An attack time of 0.8 s reads as 1 / 0.8 = 1.25 attacks a second.
            Assert.Equal("1.25 ATK/S", speedText.text);
            Assert.Equal(GameState.pause, control.gameState);

            // Closing the wiki hides its button and sets play going again.
            showWiki.OnCloseWiki();
            Assert.False(button.activeSelf);
            Assert.Equal(GameState.playing, control.gameState);
        }

        [Fact]
        public void StealerVideoGiftShowsTheLifeButtonAndTheVideoGivesOneLife()
        {
            BuildLevel();
            // The life part is built inactive and its button placed in front of the UI camera,
            // then it is activated.
            HealthyGame healthy = MakeInactive<HealthyGame>();
            GameObject button = Child(healthy, "button get healthy", false), eff = Child(healthy, "eff", false);
            button.transform.position = uiCam.transform.position + new Vector3(3, 4, 10);
            Set(healthy, "buttonGetHealthy", button);
            Set(healthy, "eff", eff);
            healthy.gameObject.SetActive(true);
            // A gift that moves straight at speed 20, starting from (2, 1).
            GameObject gift = MakeInactive<StraightMove>("gift video").gameObject;
            gift.GetComponent<StraightMove>().speedMove = 20;
            gift.AddComponent<EnemyStealer_GiftVideo>();
            gift.transform.position = new Vector3(2, 1, 0);
            gift.SetActive(true);
            StartLevel();

            // Losing a life shows the effect; once the video gift flies off and turns inactive,
            // within 3 s, the life button shows.
            control.Healthy -= 1;
            Assert.True(eff.activeSelf);
            gift.GetComponent<EnemyStealer_GiftVideo>().BonusAction();
            Assert.True(Engine.RunUntil(() => !gift.activeSelf, 3));
            Assert.True(button.activeSelf);

            // The click plays a rewarded video and gives the lost life back, 19 to 20, updating
            // the text too.
            healthy.OnClickButtonGetHealthy();
            Assert.False(button.activeSelf);
            Assert.Equal(20, control.Healthy);
            Assert.Equal("20", healthyText.text);
            Assert.Contains("rewardedVideo", Ads.Advertisement.Shown);
        }

        [Fact]
        public void StealerGemsGiftAddsItsGems()
        {
            // Made inactive so gemsText is set before the gift wakes.
            EnemyStealer_GiftGems gift = MakeInactive<EnemyStealer_GiftGems>();
            TextMeshPro text = Text(gift, "gems");
            Set(gift, "gemsText", text);
            gift.gameObject.SetActive(true);
            Engine.Tick();

            // The gift's text shows +10 and the saved gem total reads 10.
            gift.BonusAction();
            Assert.Equal("+10", text.text);
            Assert.Equal(10, StaticData.Gems);
        }

        [Fact]
        public void NewHeroNoticePausesShowsTheHeroAndResumesOnClose()
        {
            // The description is found by the story-heroDevil key; the shown name is Devil.
            Texts("story-heroDevil", "Out of the fire");
            BuildLevel();
            GamePlay_NoticeNewHero notice = level.AddComponent<GamePlay_NoticeNewHero>();
            BoardNoticeNewHero board = MakeInactive<BoardNoticeNewHero>();
            TextMeshPro nameText = Text(board, "name"), describeText = Text(board, "describe");
            Set(board, "icon", Child(board, "icon").AddComponent<SpriteRenderer>());
            Set(board, "heroNameText", nameText);
            Set(board, "describeText", describeText);
            GameObject button = Child(control, "button notice", false);
            Set(notice, "buttonShow", button);
            Set(notice, "boardNoticeNewHero", board);
            StartLevel();

            // Calling the notice only shows its button; opening the board stops time until it is
            // closed.
            control.CallNoticeNewHero(hero.TypeHero.heroDevil);
            Assert.True(button.activeSelf);
            notice.ShowBoardNotice();
            Assert.True(board.gameObject.activeSelf);
            Assert.Equal("Devil", nameText.text);
            Assert.Equal("Out of the fire", describeText.text);
            Assert.Equal(0f, Time.timeScale);

            notice.OnCloseBoardNoticeHero();
            Assert.False(button.activeSelf);
            Assert.Equal(GameState.playing, control.gameState);
        }

        /// <summary>
        /// Presses the left button at from and moves to to over two frames, leaving it held so the
        /// caller decides when releasing lets the map fling.
        /// </summary>
        static void Drag(Vector3 from, Vector3 to)
        {
            Input.SetMouse(from);
            Input.PressMouse(0);
            Engine.Tick();
            Input.SetMouse(to);
            Engine.Tick();
        }

        [Fact]
        public void DragPansTheMapUnlessABoardIsOpen()
        {
            BuildLevel();
            StartLevel();
            // Centre of a 1920 by 1080 screen.
            Vector3 center = new Vector3(960, 540);

            // A quarter screen to the left is 1920/4 px = 16/9·5/2 world units.
            Drag(center, center - new Vector3(480, 0));
            Assert.Equal(4.444f, mainCam.transform.position.x, 2);
            // After release, a second of running carries the camera further right, past 4.5 but
            // not beyond 20 − 8.889, i.e. x = 20 less half the view width (5 · 16/9) at size 5.
            Input.ReleaseMouse(0);
            Engine.Run(1f);
            float flung = mainCam.transform.position.x;
            Assert.True(flung > 4.5f && flung <= 20 - 8.889f + 0.001f);

            // The pause calls leave a board open, so the drag that follows must leave the camera
            // at flung.
            control.PauseGame();
            Engine.Run(1.1f);
            control.PauseGame();
            Drag(center, center + new Vector3(480, 0));
            Input.ReleaseMouse(0);
            Engine.Tick();
            Assert.Equal(flung, mainCam.transform.position.x);
        }

        [Fact]
        public void PinchZoomsBetweenTheMinimumAndTheStartingSize()
        {
            BuildLevel();
            StartLevel();
            Input.SetMouse(new Vector3(960, 540));
            // A touch dx pixels from the screen centre along x; two of them make a pinch.
            Touch At(float dx) => new Touch { position = new Vector2(960 + dx, 540) };

            Input.SetTouches(At(-100), At(100));
            Engine.Tick();
            // The size follows the pinch ratio: fingers spread from 200 to 300 pixels take 5 to 10/3.
            Input.SetTouches(At(-150), At(150));
            Engine.Run(3f);
            Assert.Equal(10f / 3, mainCam.orthographicSize, 2);

            // A 2000-pixel spread would shrink the size below the minimum, so it stops at 2.
            Input.SetTouches(At(-1000), At(1000));
            Engine.Run(3f);
            Assert.Equal(2f, mainCam.orthographicSize, 2);

            // Narrowing to 40 pixels grows the size, which is capped at the starting 5.
            Input.SetTouches(At(-20), At(20));
            Engine.Run(3f);
            Assert.Equal(5f, mainCam.orthographicSize, 2);
        }
    }
}
