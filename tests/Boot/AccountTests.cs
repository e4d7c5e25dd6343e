/*
 * Tests for the boot flow: the consent scene, the title scene, sign-in through ServiceManager, and
 * recovery of a cloud backup. The two scene helpers create each manager inactive, set its fields
 * by name, and only then activate it, so its startup code finds every field set. Engine.RunUntil
 * steps the engine until a condition holds or the given seconds run out.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Boot
{
    public class AccountTests : SceneTest
    {
        /// <summary>
        /// The boards default to null for tests that never open them. The privacy child starts
        /// hidden, so if it is shown, the manager showed it.
        /// </summary>
        GameData_Manager ConsentScene(BoardConfirm confirm = null, BoardNotice notice = null, Board processing = null)
        {
            GameData_Manager data = MakeInactive<GameData_Manager>();
            Set(data, "privacy", Child(data, "privacy", false));
            Set(data, "loading", Child(data, "loading"));
            Set(data, "boardConfirm", confirm);
            Set(data, "boardNotice", notice);
            Set(data, "boardProcessing", processing);
            data.gameObject.SetActive(true);
            return data;
        }

        GameStart_Manager TitleScene(BoardConfirm confirm)
        {
            GameStart_Manager title = MakeInactive<GameStart_Manager>();
            Set(title, "loading", Child(title, "loading"));
            Set(title, "boardConfirm", confirm);
            Set(title, "startGameAnimator", title.gameObject.AddComponent<Animator>());
            title.gameObject.SetActive(true);
            return title;
        }

        [Fact]
        public void ConsentOnAFreshSaveGoesStraightIntoMapOne()
        {
            GameData_Manager data = ConsentScene();
            Engine.Tick();
            // On a fresh save, one tick shows privacy.
            Assert.True(Get<GameObject>(data, "privacy").activeSelf);

            data.ClickAccept();

            // Accepting saves AcceptGame = 1 and loads GamePlay on map 1 within 2 seconds.
            Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "GamePlay", 2));
            Assert.Equal(1, PlayerPrefs.GetInt("AcceptGame"));
            Assert.Equal(1, GameSetup.map);
        }

        [Fact]
        public void ConsentGivenBeforeSkipsPrivacyAndOpensTitle()
        {
            // With consent already saved, privacy stays hidden and the title scene loads within a
            // second.
            PlayerPrefs.SetInt("AcceptGame", 1);
            PlayerPrefs.SetInt("MapCurrent", 4);
            GameData_Manager data = ConsentScene();
            Engine.Tick();
            Assert.False(Get<GameObject>(data, "privacy").activeSelf);

            Assert.True(Engine.RunUntil(() => Engine.ActiveScene == "GameStart", 1));
        }

        [Fact]
        public void StartGameLoadsMenuAndSignsIn()
        {
            PlayGamesPlatform.PlayerId = "p-3";
            Make<ServiceManager>();
            GameStart_Manager title = TitleScene(Confirm());
            Engine.Tick();
            // Loading stays hidden until StartGame is called.
            Assert.False(Get<GameObject>(title, "loading").activeSelf);

            title.StartGame();

            Assert.True(Engine.RunUntil(() => SceneManager.GetActiveScene().name == "GameMenu", 2));
            // StartGame loads GameMenu and signs in, copying the platform's player id into
            // StaticData.playerID.
            Assert.True(ServiceManager.IsSignInService());
            Assert.Equal("p-3", StaticData.playerID);
        }

        // The game never saves PlayerPrefs itself: quitting writes them, so the consent is there at the next start.
        [Fact]
        public void EscapeOnTitleAsksToQuitAndTheNextStartKeepsTheConsent()
        {
            // A fresh temp folder is used as the game data path, so the PlayerPrefs written on
            // quit land there.
            string folder = Path.Combine(Path.GetTempPath(), "GameData-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
            try
            {
                PlayerPrefs.SetInt("AcceptGame", 1);
                BoardConfirm confirm = Confirm();
                TitleScene(confirm);
                Engine.Tick();

                // Press, tick, release, tick: the Escape key is read across frames.
                Input.PressKey(KeyCode.Escape);
                Engine.Tick();
                Input.ReleaseKey(KeyCode.Escape);
                Engine.Tick();

                Assert.True(confirm.gameObject.activeSelf);
                Assert.Equal("DO YOU WANT TO QUIT GAME?", TextOf(confirm, "textDescribe"));
                confirm.OK();
                // OK requests a quit. Restart then begins a new run that reads the written prefs,
                // so the consent scene keeps privacy hidden.
                Assert.True(Application.quitRequested);

                Engine.Restart();
                GameData_Manager data = ConsentScene();
                Engine.Tick();
                Assert.False(Get<GameObject>(data, "privacy").activeSelf);
            }
            finally
            {
                // Clearing the variable and deleting the folder runs even when an assert fails, so
                // later tests never read this save.
                Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SignInGivesThePlayerId()
        {
            PlayGamesPlatform.PlayerId = "p-42";
            Make<ServiceManager>();
            // signedIn stays null until the callback runs. Asserting true shows the callback ran
            // during SignInService and reported success.
            bool? signedIn = null;
            Assert.False(ServiceManager.IsSignInService());

            ServiceManager.SignInService(ok => signedIn = ok);

            Assert.True(signedIn);
            Assert.True(ServiceManager.IsSignInService());
            Assert.Equal("p-42", ServiceManager.GetUser().id);
        }

        [Fact]
        public void SignedInCountsOnlyWhileOnline()
        {
            SignIn("p-1");

            // Going offline makes IsSignInService false without signing out. Carrier data counts
            // as online again.
            Application.internetReachability = NetworkReachability.NotReachable;

            Assert.False(ServiceManager.IsSignInService());
            Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
            Assert.True(ServiceManager.IsSignInService());
        }

        [Fact]
        public void RecoverAtFirstLaunchWritesTheCloudBackupToTheDevice()
        {
            PlayGamesPlatform.PlayerId = "p-5";
            Make<ServiceManager>();
            Database();
            // The save of an earlier install, backed up under the player's id.
            PlayerPrefs.SetInt("Gems", 750);
            PlayerPrefs.SetInt("MapCurrent", 12);
            BackupStruct backup = new BackupStruct();
            backup.LoadFromDevice();
            Upload("Backup/p-5", backup);
            PlayerPrefs.DeleteAll();
            BoardConfirm confirm = Confirm();
            Board processing = MakeInactive<Board>();
            GameData_Manager data = ConsentScene(confirm, Notice(), processing);

            // Recovering and confirming writes the backup to prefs, updates StaticData.mapCurrent
            // and opens processing. The next tick moves to GameMenu.
            data.Recover();
            confirm.OK();

            Assert.Equal(750, PlayerPrefs.GetInt("Gems"));
            Assert.Equal(12, StaticData.mapCurrent);
            Assert.True(processing.isOpen);
            Engine.Tick();
            Assert.Equal("GameMenu", Engine.ActiveScene);
        }

        [Fact]
        public void RecoverWithoutBackupTellsNoDataAndKeepsTheSave()
        {
            SignIn("p-6");
            Database();
            PlayerPrefs.SetInt("Gems", 30);
            RecoverData recover = MakeInactive<RecoverData>();
            BoardConfirm confirm = Confirm();
            BoardNotice notice = Notice();
            Board processing = MakeInactive<Board>();
            Set(recover, "boardConfirm", confirm);
            Set(recover, "boardNotice", notice);
            Set(recover, "boardProcessing", processing);
            recover.gameObject.SetActive(true);

            // Nothing was uploaded for p-6, so recovery shows "No data", leaves processing closed
            // and keeps the 30 gems.
            recover.Recover();
            confirm.OK();

            Assert.True(notice.gameObject.activeSelf);
            Assert.Equal("No data", TextOf(notice, "describeText"));
            Assert.False(processing.isOpen);
            Assert.Equal(30, PlayerPrefs.GetInt("Gems"));
        }
    }
}
