/*
 * Runs the player's own profile board on top of the viewer it extends: it fills the inherited
 * display from the live ProfileInfo built by ProfilePlayer.GetProfile, and adds renaming, flag
 * choice, and cloud backup and restore. Renaming and flag changes write to StaticData, then
 * refresh both this board and the shared ProfileDisplay. Backup and restore first ensure sign-in,
 * then ask for confirmation through boardConfirm, cover the screen with boardProcessing while the
 * Firebase call runs, and report through boardNotice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoardProfile :BoardProfileOther
{
    [SerializeField]
    Board boardProcessing;
    [SerializeField]
    BoardConfirm boardConfirm;
    [SerializeField]
    BoardNotice boardNotice;

    [SerializeField]
    ProfileDisplay profileDisplay;

    [SerializeField]
    TextMeshPro textId;
    [SerializeField]
    TextMeshPro textVersion;

    public void ShowBoard()
    {
        gameObject.SetActive(true);
        SetupProfile();
    }

    private void SetupProfile()
    {
        // Both the ID line and the shown data are re-read on each call, so a sign-in or rename
        // that changed StaticData shows up here.
        SetID(nameGooglePlay);
        SetVersion(StaticData.dateTimeBackup);
        ProfileInfo profile = ProfilePlayer.GetProfile();
        Setup(profile);
    }
    void SetID(string id)
    {
        textId.text = "ID: " + id;
    }
    void SetVersion(string version)
    {
        textVersion.text = GetText("version")+": " + version;
    }

    public void Rename()
    {
        StartCoroutine(KeyBoardAction((string s) =>
        {
            // Null or empty input leaves the current name untouched.
            if (s != null && s != "")
            {
                string str = "";
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    // Letters and whitespace are kept and everything else becomes '#', so "Al3x!"
                    // is stored as "Al#x#"; the string keeps its length.
                    if (!Char.IsSymbol(c) && Char.IsLetter(c) || Char.IsWhiteSpace(c))
                        str = str + s[i];
                    else
                        str = str + "#";
                }
                StaticData.playerName =str;
                SetupProfile();
                profileDisplay.Setup();
            }
        }));
    }
    IEnumerator KeyBoardAction(Action<string> onComplete)
    {
        // The keyboard opens prefilled with the current name.
        TouchScreenKeyboard keyboard = TouchScreenKeyboard.Open(
        StaticData.playerName, TouchScreenKeyboardType.NamePhonePad);

        // Waits until the keyboard closes, however it closes; a cancelled name is not taken.
        yield return new WaitUntil(() => keyboard.status != TouchScreenKeyboard.Status.Visible);

        if (keyboard.status != TouchScreenKeyboard.Status.Canceled
               )
            if (onComplete != null)
                onComplete(keyboard.text);

    }

    public void ChangeNational()
    {
        boardNational.gameObject.SetActive(true);
    }
    public void SetIcon(SpriteRenderer spriteRenderer)
    {
        // GetIndex returns -1 for a renderer not on the picker, which GetIcon later shows as the
        // default icon.
        StaticData.iconIndex = boardNational.GetIndex(spriteRenderer);
        SetupProfile();
        profileDisplay.Setup();
    }

    string id { get { return StaticData.playerID; } }
    string nameGooglePlay { get { return StaticData.playerID; } }
    public void Backup()
    {
        // After a successful sign-in the profile is refreshed before backing up; the ID line and
        // the backup path both read StaticData.playerID.
        if (!ServiceManager.IsSignInService())
        {
            ServiceManager.SignInService((bool success) =>
            {
                if (success)
                {
                    SetupProfile();
                    BackupAction();
                }
                else
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"), 1);
            });
        }
        else
            BackupAction();
    }
    void BackupAction()
    {
        boardConfirm.Confirm(GetText("backupRequest"), () =>
        {
            // Checked after confirmation and before the timestamp changes, so no timestamp is set
            // when the database is unavailable.
            if (!FirebaseDatabaseManager.CanActive())
            {
                boardNotice.ShowInfo(GetText("noConnectionToGooglePlayRequest"), 1);
                return;
            }
            // The new timestamp is stored and shown before the upload result is known, and it
            // stays even if the upload fails.
            StaticData.dateTimeBackup = DateTime.Now.ToString();
            SetVersion(StaticData.dateTimeBackup);
            // Every branch below hides boardProcessing again, whether the upload succeeds, fails,
            // or no database instance exists.
            boardProcessing.Open(() =>
            {
                string path = "Backup/" + id;
                BackupStruct backup = new BackupStruct();
                backup.LoadFromDevice();
                if (FirebaseDatabaseManager.Instance != null)
                    FirebaseDatabaseManager.Instance.UploadDatabse(path, JsonParse.ToJson(backup), (bool success) =>
                    {
                        if (success)
                            boardNotice.ShowInfo("Backup success", 1);
                        else
                            boardNotice.ShowInfo("Backup fail", 1);
                        boardProcessing.gameObject.SetActive(false);
                    }); 
                else
                    boardProcessing.gameObject.SetActive(false);
            });
        });
    }
    void BackupSuccess()
    {
        boardProcessing.Close();
        boardNotice.ShowInfo(GetText("backupSuccess"), 1);
    }

    public void Recover()
    {
        if (!ServiceManager.IsSignInService())
        {
            ServiceManager.SignInService((bool success) =>
            {
                if (success)
                {
                    SetupProfile();
                    RecoverAction();
                }
                else
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"), 1);
            });
        }
        else
            RecoverAction();
    }
    void RecoverAction()
    {
        boardConfirm.Confirm(GetText("recoverRequest"), () =>
        {
            boardProcessing.Open();
            // Reads the same per-player path that BackupAction writes.
            string path = "Backup/" + id;
            if (FirebaseDatabaseManager.Instance != null)
                FirebaseDatabaseManager.Instance.DownloadDatabse(path, (Firebase.Database.DataSnapshot dataSnapshot) =>
             {
                 // A null snapshot reports a load failure; a snapshot with no value means nothing
                 // was backed up at this path.
                 if (dataSnapshot != null)
                 {
                     if (dataSnapshot.Value != null)
                     {
                         // With data, the backup overwrites the device state and the scene
                         // reloads; the early return leaves boardProcessing up while the reload
                         // happens.
                         JsonParse.FromJson<BackupStruct>(dataSnapshot.GetRawJsonValue()).WriteToDevice();
                         LoadingManager.ReloadScene();
                         return;
                     }
                     else
                     {
                         boardNotice.ShowInfo("No data", 1);
                     }
                 }
                 else
                 {
                     boardNotice.ShowInfo("Load fail", 1);
                 }
                 boardProcessing.gameObject.SetActive(false);
             });
            else
                boardProcessing.gameObject.SetActive(false);
        });
    }
    private string GetText(string key)
    {
        return language.LanguageManager.GetText(key);
    }
}
