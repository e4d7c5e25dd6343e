/*
 * Keeps one persistent instance that starts Google Play Games, signs the player in and gates
 * achievement, event and leaderboard calls on that sign-in. SignIn stores its result in a static
 * flag. IsSignIn also requires network reachability, so each report call does nothing while signed
 * out or offline. The UI methods sign in first when needed. A company name of "Test" counts as
 * signed in and gives a fixed local user.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ServiceManager : MonoBehaviour
{
    public static ServiceManager Instance;

    private static bool isSignin;
    /// <summary>
    /// Only the first instance initializes and survives scene loads; later copies destroy their
    /// whole GameObject.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            Init();
            DontDestroyOnLoad(this);
        }
        else Destroy(this.gameObject);
    }

    private void Init()
    {
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayGamesPlatform.Activate();
    }

    public static void SignInService(Action<bool> onSuccess)
    { 
        if(Instance)
            Instance.SignIn(onSuccess);
        else
        {
            // Without an instance, the callback still runs and reports failure.
            onSuccess?.Invoke(false);
        }
    }

    private void SignIn(Action<bool> onSuccess)
    {
        if (PlayGamesPlatform.Instance == null)
        {
            Debug.Log("Not Init");
            // Returns without invoking onSuccess, so the caller gets no answer here.
            return;
        }

        Social.localUser.Authenticate(success =>
        {
            Debug.Log("SignIn " + success);
            if (success)
                SetupAchivement();

            // The "Test" company name overrides a failed sign-in for both the flag and the
            // callback, while achievement setup runs only on real success.
            isSignin = success || Application.companyName == "Test";
            onSuccess?.Invoke(success || Application.companyName == "Test");
        });
    }
    

    private void SetupAchivement()
    {
        // The cast requires Play Games to be the active social platform, which Init sets through
        // Activate.
        var user =(PlayGamesLocalUser)UnityEngine.Social.localUser;

        user.GetStats(((rc, stats) =>
        {
            // Codes at or below Success pass, and the day count is only logged.
            if (rc <= CommonStatusCodes.Success && stats.HasDaysSinceLastPlayed())
            {
                Debug.Log("It has been " + stats.DaysSinceLastPlayed + " days");
            }
        }));
        
        ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.TOP);
    }

    public static void ReportProgresschivement(string achievementID, double progress,Action<bool> callBack = null)
    {
        // Skipped when signed out or offline, and callBack is then never invoked.
        if (IsSignInService())
        {
            Social.ReportProgress(achievementID, progress, callBack);
        }
        
    }

    public static void IncrementingAchievement(string achievementID, int steps, Action<bool> callBack)
    {
        if (Instance && Instance.IsSignIn())
        {
            PlayGamesPlatform.Instance.IncrementAchievement(achievementID,steps, callBack);
        }
    }

    public static void RecordingEvent(string eventID, uint step)
    {
        if (Instance && Instance.IsSignIn())
        {
            PlayGamesPlatform.Instance.Events.IncrementEvent(eventID, step);
        }
    }

    public static void ShowAchievementUI()
    {
        if (!Instance) return;

        if (Instance.IsSignIn())
        {
             Social.ShowAchievementsUI();
        }
        else
        {
            // The sign-in result is ignored, so the achievements UI is requested even when sign-in
            // fails.
            Instance.SignIn((a =>
            {
                Social.ShowAchievementsUI();
            }));
        }
    }

    public static void ReportScore(string idLeaderboard, int score,Action<bool> callBack)
    {
        if (!Instance) return;
        if (Instance.IsSignIn())
        {
             Social.ReportScore(score, idLeaderboard,callBack);
        }
    }

    public static void ShowLeaderboardUI()
    {
        if (!Instance) return;
        if (Instance.IsSignIn())
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            Instance.SignIn((a =>
            {
                Social.ShowLeaderboardUI();
            }));
        }
    }

    public static bool IsSignInService() => Instance && Instance.IsSignIn();

    /// <summary>
    /// The flag keeps its value while connectivity is checked on every call, so going offline
    /// pauses reporting without clearing sign-in.
    /// </summary>
    private bool IsSignIn() => isSignin && Application.internetReachability != NetworkReachability.NotReachable;

    public static void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public static ILocalUser GetUser()
    {
        if (Application.companyName == "Test")
        {
            // A new LocalUser is built on each call.
            return new LocalUser();
        }
        return Social.localUser;
    }

    /// <summary>
    /// Always reports itself as authenticated, with a fixed name and the device identifier as its
    /// id; Authenticate and LoadFriends do nothing and never call back.
    /// </summary>
    public class LocalUser : ILocalUser, IUserProfile
    {
        public IUserProfile[] friends { get; }
        public bool authenticated => true;
        public bool underage { get; }
        public string userName => "Test name";
        public string id => SystemInfo.deviceUniqueIdentifier;
        public bool isFriend { get; }
        public UserState state { get; }
        public Texture2D image { get; }

        public void Authenticate(Action<bool> callback)
        {
            
        }

        public void Authenticate(Action<bool, string> callback)
        {
            
        }

        public void LoadFriends(Action<bool> callback)
        {
            
        }
    }
}
