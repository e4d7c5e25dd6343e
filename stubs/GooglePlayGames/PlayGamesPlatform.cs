// Stand-in for Google Play Games' PlayGamesPlatform: an in-memory sign-in service; the player comes from settings, achievements, scores and events are recorded.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform sInstance;

        /// <summary>Stand-in only: id of the player who signs in (env GAME_PLAYER_ID); empty makes sign-in fail.</summary>
        public static string PlayerId;

        /// <summary>Stand-in only: display name of the player who signs in (env GAME_PLAYER_NAME).</summary>
        public static string PlayerName;

        static PlayGamesPlatform()
        {
            LoadSettings();
            Engine.OnReset += () =>
            {
                sInstance = null;
                LoadSettings();
            };
        }

        static void LoadSettings()
        {
            PlayerId = Environment.GetEnvironmentVariable("GAME_PLAYER_ID") ?? "player-1";
            PlayerName = Environment.GetEnvironmentVariable("GAME_PLAYER_NAME") ?? "Player";
        }

        readonly PlayGamesLocalUser user;
        readonly EventsClient events;
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        bool authenticated;
        string userId;
        string userName;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            user = new PlayGamesLocalUser(this);
            events = new EventsClient(this);
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null)
                {
                    InitializeInstance(PlayGamesClientConfiguration.DefaultConfiguration);
                }
                return sInstance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (sInstance != null)
            {
                Debug.LogWarning("PlayGamesPlatform already initialized. Ignoring this call.");
                return;
            }
            sInstance = new PlayGamesPlatform(configuration);
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;

        public IEventsClient Events => events;

        public bool IsAuthenticated() => authenticated;

        /// <summary>Stand-in only: the highest progress reported for each achievement.</summary>
        public IReadOnlyDictionary<string, double> Achievements => achievements;

        /// <summary>Stand-in only: the steps incremented on each incremental achievement.</summary>
        public IReadOnlyDictionary<string, int> AchievementSteps => achievementSteps;

        /// <summary>Stand-in only: the best score reported to each leaderboard.</summary>
        public IReadOnlyDictionary<string, long> Scores => scores;

        /// <summary>Stand-in only: times the achievements screen was shown.</summary>
        public int AchievementsUIShown { get; private set; }

        /// <summary>Stand-in only: times the leaderboards screen was shown.</summary>
        public int LeaderboardUIShown { get; private set; }

        internal string UserId => authenticated ? userId : "";

        internal string UserName => authenticated ? userName : "";

        internal void Authenticate(Action<bool, string> callback)
        {
            if (!authenticated && !string.IsNullOrEmpty(PlayerId))
            {
                authenticated = true;
                userId = PlayerId;
                userName = PlayerName ?? "";
            }
            callback?.Invoke(authenticated, authenticated ? "" : "Authentication failed");
        }

        public void SignOut()
        {
            authenticated = false;
        }

        /// <summary>No pop-up is shown, so where they go does not matter.</summary>
        public void SetGravityForPopups(Gravity gravity)
        {
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            KeepBest(achievements, achievementID, progress, callback);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            if (authenticated)
            {
                int old;
                achievementSteps.TryGetValue(achievementID, out old);
                achievementSteps[achievementID] = old + steps;
            }
            callback?.Invoke(authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            KeepBest(scores, board, score, callback);
        }

        /// <summary>While signed in, keeps the highest value reported for the id; callback tells whether it was taken.</summary>
        void KeepBest<T>(Dictionary<string, T> best, string id, T value, Action<bool> callback) where T : IComparable<T>
        {
            if (authenticated)
            {
                T old;
                if (!best.TryGetValue(id, out old) || value.CompareTo(old) > 0)
                {
                    best[id] = value;
                }
            }
            callback?.Invoke(authenticated);
        }

        public void ShowAchievementsUI()
        {
            if (authenticated)
            {
                AchievementsUIShown++;
            }
        }

        public void ShowLeaderboardUI()
        {
            if (authenticated)
            {
                LeaderboardUIShown++;
            }
        }
    }
}
