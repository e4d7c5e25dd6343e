/*
 * Controls the boot scene. At start it turns vsync off, caps the frame rate at 50 and keeps the
 * screen awake. It then either shows the privacy panel or, if AcceptGame was saved before, goes
 * straight into loading. Accepting saves the flag and, after a half-second delay, loads GamePlay
 * on map 1 or the GameStart scene otherwise. A separate recovery path asks for confirmation, signs
 * in to the game service if needed, downloads the backup JSON under the player's ID from Firebase
 * Realtime Database, writes it to the device and loads GameMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameData_Manager : MonoBehaviour
{
    [SerializeField] GameObject privacy = default;
    [SerializeField] GameObject loading = default;
    [SerializeField] BoardConfirm boardConfirm = default;
    [SerializeField] BoardNotice boardNotice = default;
    [SerializeField] Board boardProcessing = default;

    [SerializeField] GameObject buttonRecover = default;
    [SerializeField] UIButton.ButtonAvatar maskRecoverButton = default;

    void Awake()
    {
        // targetFrameRate only takes effect while vSyncCount is 0.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 50;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {
        // Any nonzero AcceptGame counts as accepted; 0 is the default when the key was never set.
        bool accept = SavePrefs.GetInt("AcceptGame", 0) != 0;
        if (!accept)
        {
            privacy.SetActive(true);
            loading.SetActive(false);
        }
        else
        {
            privacy.SetActive(false);
            Accept();
        }
    }

    public void ClickAccept()
    {
        // Accept waits another 0.5 s after this delay, so the next scene loads about one second
        // after the click.
        Invoke("Accept", 0.5f);
    }

    void Accept()
    {
        loading.SetActive(true);
        SavePrefs.SetInt("AcceptGame", 1);
        Invoke("WaitAcept", 0.5f);
    }

    void WaitAcept()
    {
        if (StaticData.mapCurrent == 1)
        {
            LoadGame();
        }
        else
        {
            SceneManager.LoadScene("GameStart");
        }
    }

    void LoadGame()
    {
        // GameSetup.map is set before the scene load, so GamePlay starts on map 1.
        GameSetup.map = 1;
        SceneManager.LoadScene("GamePlay");
    }

    public void Recover()
    {
        boardConfirm.Confirm("Do you want to recover old data by logging into google play and agreeing to our terms?", delegate
        {
            RecoverAccept();
        }, null);
    }

    void RecoverAccept()
    {
        // When not signed in, sign-in runs first; if it fails, a localized notice is shown and
        // recovery stops there.
        if (!ServiceManager.IsSignInService())
        {
            ServiceManager.SignInService(delegate (bool success)
            {
                if (success)
                {
                    RecoverAction(StaticData.playerID);
                }
                else
                {
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"), 1f);
                }
            });
        }
        else
        {
            RecoverAction(StaticData.playerID);
        }
    }

    void RecoverAction(string id)
    {
        // With no player ID nothing happens, and the processing board is not opened.
        if (string.IsNullOrEmpty(id))
        {
            return;
        }
        boardProcessing.Open(null);
        string path = "Backup/" + id;
        // If no database manager instance exists, the processing board is closed right away.
        if (FirebaseDatabaseManager.Instance)
        {
            FirebaseDatabaseManager.Instance.DownloadDatabse(path, delegate (Firebase.Database.DataSnapshot dataSnapshot)
            {
                // A null snapshot is reported as a failed load and a null Value as no data; only a
                // snapshot with a value is parsed and written.
                if (dataSnapshot != null && dataSnapshot.Value != null)
                {
                    string data = dataSnapshot.GetRawJsonValue();
                    BackupStruct deBackupStruct = JsonParse.FromJson<BackupStruct>(data);
                    deBackupStruct.WriteToDevice();
                    Debug.Log("Recover success");
                    // On success the processing board is left open because the scene changes.
                    LoadingManager.LoadScene("GameMenu");
                }
                else
                {
                    if (dataSnapshot != null)
                    {
                        boardNotice.ShowInfo("No data", 1f);
                    }
                    else
                    {
                        boardNotice.ShowInfo("Load fail", 1f);
                    }
                    boardProcessing.gameObject.SetActive(false);
                }
            });
        }
        else
        {
            boardProcessing.gameObject.SetActive(false);
        }
    }

    string GetText(string key)
    {
        return language.LanguageManager.GetText(key);
    }

    /// <summary>
    /// Enables or disables the recover button's collider and shows mask sprite 0 when it is active
    /// and 1 when it is not.
    /// </summary>
    void ActiveButtonRecover(bool active)
    {
        buttonRecover.GetComponent<Collider2D>().enabled = active;
        maskRecoverButton.SetSprite(active ? 0 : 1);
    }
}
