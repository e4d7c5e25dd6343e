// Stand-in for Google Play Games' PlayGamesLocalUser: the player of the Play Games stand-in, signed in by Authenticate.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        readonly PlayGamesPlatform platform;

        internal PlayGamesLocalUser(PlayGamesPlatform platform)
        {
            this.platform = platform;
        }

        public void Authenticate(Action<bool> callback)
        {
            platform.Authenticate((success, message) => callback?.Invoke(success));
        }

        public void Authenticate(Action<bool, string> callback)
        {
            platform.Authenticate(callback);
        }

        public void LoadFriends(Action<bool> callback)
        {
            callback?.Invoke(authenticated);
        }

        public IUserProfile[] friends => new IUserProfile[0];

        public bool authenticated => platform.IsAuthenticated();

        public bool underage => false;

        public string userName => platform.UserName;

        public string id => platform.UserId;

        public bool isFriend => false;

        public UserState state => authenticated ? UserState.Online : UserState.Offline;

        public Texture2D image => null;

        /// <summary>The service keeps no play history, so the days since last played are unset.</summary>
        public void GetStats(Action<CommonStatusCodes, PlayerStats> callback)
        {
            callback(authenticated ? CommonStatusCodes.Success : CommonStatusCodes.SignInRequired, new PlayerStats());
        }
    }
}
