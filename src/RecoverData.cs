/*
 * Restores saved data from a Firebase backup of the player. Recover signs in to the service first
 * if needed and shows a notice if sign-in fails. RecoverAction asks for confirmation and opens the
 * processing board, then downloads "Backup/" plus the player ID and parses the JSON into a
 * BackupStruct. It writes that struct to the device and loads "GameMenu". A null snapshot shows
 * "Load fail", a snapshot with no value shows "No data", and either one closes the processing
 * board.
 */
using UnityEngine;

public class RecoverData : MonoBehaviour
{
    string id { get { return StaticData.playerID; } }
    [SerializeField] Board boardProcessing;
    [SerializeField] BoardConfirm boardConfirm;
    [SerializeField] BoardNotice boardNotice;

    public void Recover()
    {
        if (ServiceManager.IsSignInService() == false)
        {
            ServiceManager.SignInService((bool success) =>
            {
                if (success)
                {
                    RecoverAction();
                }
                else
                {
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"), 1f);
                }
            });
        }
        else
        {
            RecoverAction();
        }
    }

    void RecoverAction()
    {
        boardConfirm.Confirm(GetText("recoverRequest"), delegate
        {
            boardProcessing.Open(null);

            string path = "Backup/" + id;

            if (FirebaseDatabaseManager.Instance)
            {
                FirebaseDatabaseManager.Instance.DownloadDatabse(path, delegate (Firebase.Database.DataSnapshot dataSnapshot)
                {
                    if (dataSnapshot != null && dataSnapshot.Value != null)
                    {
                        //Write to device
                        string json = dataSnapshot.GetRawJsonValue();

                        // The JSON fills BackupStruct's three key/value dictionaries, which
                        // WriteToDevice then saves.
                        BackupStruct backupStruct = JsonParse.FromJson<BackupStruct>(json);

                        backupStruct.WriteToDevice();
                        //Gotomenu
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
                // With no FirebaseDatabaseManager instance, the processing board closes and no
                // message is shown.
                boardProcessing.gameObject.SetActive(false);
            }
        }
        , null);
    }

    string GetText(string key)
    {
        
        return language.LanguageManager.GetText(key);
    }
}
