using System;
using Firebase.Database;
using Firebase.Extensions;
using UnityEngine;

/// <summary>
/// The online database (backups, profiles, tactics comments, the endless rank). Placed in the first
/// scene like ServiceManager; the first instance survives scene loads, later copies are destroyed.
/// Callbacks come back on the main thread; a null snapshot means the download failed.
/// </summary>
public class FirebaseDatabaseManager : MonoBehaviour
{
    public static FirebaseDatabaseManager Instance;

    private DatabaseReference reference;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // The database is the one the app's Firebase settings name; no address is in code.
            reference = FirebaseDatabase.DefaultInstance.RootReference;
            DontDestroyOnLoad(this);
        }
        else Destroy(gameObject);
    }

    /// <summary>
    /// False when the device has no network, so callers can tell the player before they try.
    /// </summary>
    public static bool CanActive()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public void DownloadDatabse(string path, Action<DataSnapshot> onLoad)
    {
        reference.Child(path).GetValueAsync().ContinueWithOnMainThread(task =>
        {
            OnDownloaded(task, onLoad);
        });
    }

    /// <summary>
    /// The children with the highest values of orderByChild, at most limit of them, in ascending
    /// order (the rank lists want the top waves and sort them themselves).
    /// </summary>
    public void DownloadDatabseQuery(string path, string orderByChild, int limit, Action<DataSnapshot> onLoad)
    {
        reference.Child(path).OrderByChild(orderByChild).LimitToLast(limit).GetValueAsync().ContinueWithOnMainThread(task =>
        {
            OnDownloaded(task, onLoad);
        });
    }

    private void OnDownloaded(System.Threading.Tasks.Task<DataSnapshot> task, Action<DataSnapshot> onLoad)
    {
        if (task.IsFaulted || task.IsCanceled)
        {
            Debug.Log("Download fail: " + task.Exception);
            if (onLoad != null) onLoad(null);
        }
        else
        {
            if (onLoad != null) onLoad(task.Result);
        }
    }

    /// <summary>
    /// Replaces the value at path with the JSON; onComplete tells whether it was stored.
    /// </summary>
    public void UploadDatabse(string path, string json, Action<bool> onComplete = null)
    {
        reference.Child(path).SetRawJsonValueAsync(json).ContinueWithOnMainThread(task =>
        {
            if (onComplete != null) onComplete(!task.IsFaulted && !task.IsCanceled);
        });
    }

    public void DeleteDatabse(string path, Action<bool> onComplete)
    {
        reference.Child(path).RemoveValueAsync().ContinueWithOnMainThread(task =>
        {
            if (onComplete != null) onComplete(!task.IsFaulted && !task.IsCanceled);
        });
    }

    /// <summary>
    /// The handler gets the current value at once, then the new value after each change under path.
    /// </summary>
    public void AddEventOnChangeValue(string path, EventHandler<ValueChangedEventArgs> onChange)
    {
        reference.Child(path).ValueChanged += onChange;
    }

    public void RemoveEventOnChangeValue(string path, EventHandler<ValueChangedEventArgs> onChange)
    {
        reference.Child(path).ValueChanged -= onChange;
    }
}
