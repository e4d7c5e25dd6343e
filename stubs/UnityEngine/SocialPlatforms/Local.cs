// Stand-in for Unity's default social platform (UnityEngine.SocialPlatforms.Local), active until a game activates another: there is no service behind it, so nobody signs in and nothing is reported.
using System;

namespace UnityEngine.SocialPlatforms
{
    public class Local : ISocialPlatform
    {
        readonly LocalUser user = new LocalUser();

        public ILocalUser localUser => user;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback?.Invoke(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            callback?.Invoke(false);
        }

        public void ShowAchievementsUI()
        {
        }

        public void ShowLeaderboardUI()
        {
        }

        class LocalUser : ILocalUser
        {
            public string userName => "";
            public string id => "";
            public bool isFriend => false;
            public UserState state => UserState.Offline;
            public Texture2D image => null;
            public IUserProfile[] friends => new IUserProfile[0];
            public bool authenticated => false;
            public bool underage => false;

            /// <summary>
            /// Fails every time in this stub, whereas Unity's Local platform marks its user
            /// authenticated and reports success.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                callback?.Invoke(false);
            }

            public void Authenticate(Action<bool, string> callback)
            {
                callback?.Invoke(false, "No social platform is active");
            }

            public void LoadFriends(Action<bool> callback)
            {
                callback?.Invoke(false);
            }
        }
    }
}
