/*
 * Drives the player's own profile board through the menu's flows. The first test renames the
 * player and picks a flag, then checks the board, the separate profile display and the uploaded
 * server record. The second makes a backup on one device and restores it on a freshly started
 * menu. Profile wires one BoardProfile to a ProfileDisplay that shares the board's own flag board,
 * then runs RunCache on both before use. Each test calls Services first, so the sign-in and
 * database services exist before the board is built.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Menu
{
    public class ProfileTests : MenuTest
    {
        /// <summary>The menu's profile board with its flag board, processing, confirm and notice boards.</summary>
        BoardProfile Profile(out BoardConfirm confirm, out BoardNotice notice, out ProfileDisplay display)
        {
            BoardProfile board = ProfileBoard<BoardProfile>();
            foreach (string f in new[] { "textId", "textVersion" })
                Set(board, f, Text(board, f));
            BoardNational national = Get<BoardNational>(board, "boardNational");
            Set(board, "boardProcessing", Board("processing"));
            Set(board, "boardConfirm", confirm = Confirm());
            Set(board, "boardNotice", notice = Notice());
            // The display is handed the board's own flag board, so a flag picked through the board
            // is the one the display is expected to show (flag1 in the first test).
            display = MakeInactive<ProfileDisplay>();
            Set(display, "icon", Renderer(display));
            Set(display, "nameText", Text(display));
            Set(display, "boardNational", national);
            display.gameObject.SetActive(true);
            Set(board, "profileDisplay", display);

            // the menu's RunCache event
            board.RunCache();
            national.RunCache();
            return board;
        }

        [Fact]
        public void RenameAndFlagShowOnTheProfileAndAreUploaded()
        {
            Services(signIn: true);
            BoardProfile board = Profile(out _, out _, out ProfileDisplay display);
            board.ShowBoard();
            Assert.Equal("ID: player-1", Get<TextMeshPro>(board, "textId").text);

            board.Rename();
            // These lines answer the keyboard that Rename left open and mark it done; the tick
            // lets the board pick the text up. "Kai 9!" is expected back as "Kai ##", with the
            // digit and the '!' each turned into '#'.
            TouchScreenKeyboard.current.text = "Kai 9!";
            TouchScreenKeyboard.current.status = TouchScreenKeyboard.Status.Done;
            Engine.Tick();
            board.ChangeNational();
            BoardNational national = Get<BoardNational>(board, "boardNational");
            Assert.True(national.gameObject.activeSelf);
            // Picking the second flag renderer is why the expected sprite is "flag1" and the
            // uploaded nationalIndex is 1.
            board.SetIcon(Get<SpriteRenderer[]>(national, "spriteRenderers")[1]);
            ProfilePlayer.Upload();

            Assert.Equal("Kai ##", StaticData.playerName);
            Assert.Equal("Kai ##", Get<TextMeshPro>(board, "nameText").text);
            Assert.Equal("Kai ##", Get<TextMeshPro>(display, "nameText").text);
            Assert.Equal("flag1", Get<SpriteRenderer>(display, "icon").sprite.name);
            Assert.Equal("flag1", Get<SpriteRenderer>(board, "iconNational").sprite.name);
            // The record is keyed by the signed-in id that textId showed as "ID: player-1".
            ProfileInfo uploaded = Fetch<ProfileInfo>("ProfileInfo/player-1");
            Assert.Equal("Kai ##", uploaded.playerName);
            Assert.Equal(1, uploaded.nationalIndex);
        }

        [Fact]
        public void BackupMadeOnOneDeviceRestoresTheSameKeysOnAnother()
        {
            Services(signIn: false);
            StaticData.Gems = 345;
            StaticData.mapCurrent = 9;
            StaticData.playerName = "Kai";
            StaticData.SetStarOfMap(3, 2, 3);
            StaticData.UnlockHero(hero.TypeHero.heroFire);
            int points = StaticData.GetPointUpgradeSkillHero(hero.TypeHero.heroFire); // never stored
            AudioManager.VolumeMusic = 0;
            BoardProfile board = Profile(out BoardConfirm confirm, out BoardNotice notice, out _);
            board.ShowBoard();

            board.Backup(); // signs in first
            confirm.OK();
            Assert.Equal("Backup success", Get<TextMeshPro>(notice, "describeText").text);
            // These lines read this device's saved keys into a BackupStruct; its JSON is compared
            // with the same read after the restore.
            BackupStruct saved = new BackupStruct();
            saved.LoadFromDevice();

            // Another device: nothing saved on it.
            Engine.Reset();
            // Only Engine.Reset runs here, not the base class's static reset, so the server keeps
            // the backup. The sign-in flag is cleared by hand so this device also starts signed
            // out.
            Set(typeof(ServiceManager), "isSignin", false);
            Engine.StartScene("GameMenu");
            Services(signIn: false);
            board = Profile(out confirm, out _, out _);
            board.ShowBoard();
            // Zero gems shows the new device starts without the first device's data.
            Assert.Equal(0, StaticData.Gems);

            board.Recover();
            confirm.OK();
            Engine.Tick();

            // Reloading destroys the old board, and Unity's == reports a destroyed object as null.
            Assert.True(board == null); // the menu was loaded anew
            Assert.Equal("GameMenu", SceneManager.GetActiveScene().name);
            BackupStruct restored = new BackupStruct();
            restored.LoadFromDevice();
            Assert.Equal(JsonParse.ToJson(saved), JsonParse.ToJson(restored));
            Assert.Equal(345, StaticData.Gems);
            Assert.Equal("Kai", StaticData.playerName);
            Assert.Equal(0f, AudioManager.VolumeMusic);
            Assert.Equal(points, StaticData.GetPointUpgradeSkillHero(hero.TypeHero.heroFire));
        }
    }
}
