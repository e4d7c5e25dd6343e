/*
 * Wraps Google Play Games sign-in, achievements, events and leaderboards behind one persistent
 * singleton. Awake keeps the first instance, configures and activates the Play Games platform, and
 * destroys any later duplicates. The static helpers go through Instance and report progress,
 * increments, events or scores only while the user is authenticated. The UI helpers sign in first
 * when needed, and then open the UI inside the sign-in callback.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;


public class GooglePlaySerivceManager : MonoBehaviour
{
    public static GooglePlaySerivceManager Instance;

    /// <summary>
    /// Only the first instance sets up the platform and survives scene loads. Any copy created by a
    /// later scene is destroyed, so Init runs once.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            Init();
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Init()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }

    /// <summary>
    /// The callback receives the authentication result. It is not called when the platform instance
    /// is null.
    /// </summary>
    public void SignIn(System.Action<bool> onSuccess)
    {
        if (PlayGamesPlatform.Instance == null)
        {
            Debug.Log("Not Init");
            return;
        }


        try
        {
            Social.localUser.Authenticate((bool success) =>
            {
                Debug.Log("SignIn " + success);
                if (success)
                {

                    // Stats and popup gravity are set up only after a successful authentication.
                    SetupAchivement();
                }
                if (onSuccess != null)
                    onSuccess.Invoke(success);
            });
        }
        catch
        {
            // This path invokes onSuccess without the null check used in the callback above.
            onSuccess(false);
        }
        

    }

    /// <summary>
    /// Reads player stats asynchronously and places achievement popups at the top of the screen.
    /// Any exception here is swallowed, so sign-in still completes.
    /// </summary>
    private void SetupAchivement()
    {
        try
        {

            ((PlayGamesLocalUser)Social.localUser).GetStats((rc, stats) => {
                if (rc <= CommonStatusCodes.Success)
                {
                    if (stats.HasDaysSinceLastPlayed())
                    {
                        Debug.Log("It has been " + stats.DaysSinceLastPlayed + " days");
                    }
                }
            });
            ((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.TOP);


        }
        catch
        {
            
        }
        

    }


    /// <summary>
    /// Calls are silently dropped when there is no instance or no signed-in user. The callback is
    /// then never invoked.
    /// </summary>
    public static void ReportProgresschivement(string achievementID, double progress, System.Action<bool> callBack)
    {
        if (Instance && Instance.IsSignIn())
            Social.ReportProgress(achievementID, progress, callBack);
    }


    public static void IncrementingAchievement(string achievementID, int steps, System.Action<bool> callBack )
    {
        if (Instance && Instance.IsSignIn())
            PlayGamesPlatform.Instance.IncrementAchievement(achievementID, steps, callBack);
    }

    public static void RecordingEvent(string eventID, uint step)
    {
        if (Instance && Instance.IsSignIn())
            PlayGamesPlatform.Instance.Events.IncrementEvent(eventID, step);
    }


    /// <summary>
    /// The sign-in callback ignores its result and opens the achievements UI either way.
    /// </summary>
    public static void ShowAchievementUI()
    {
        if(Instance.IsSignIn())
            Social.ShowAchievementsUI();
        else
            Instance.SignIn((bool a) =>
            {
                Social.ShowAchievementsUI();
            });
    }

    /// <summary>
    /// Unlike the reporting helpers above, this one does not check Instance for null before use.
    /// </summary>
    public static void ReportScore(string idLeaderboard,int score, System.Action<bool> callBack)
    {
        if (Instance.IsSignIn())
            Social.ReportScore(score, idLeaderboard, callBack);
    }


    public static void ShowLeaderboardUI()
    {
        if (Instance.IsSignIn())
            Social.ShowLeaderboardUI();
        else
            Instance.SignIn((bool a) =>
            {
                Social.ShowLeaderboardUI();
            });
    }


    public bool IsSignIn()
    {
        
        return PlayGamesPlatform.Instance.IsAuthenticated();
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }


    public ILocalUser GetUser()
    {
       return Social.localUser;
    }


}
