// Stand-in for Unity's UnityEngine.SocialPlatforms.UserState: a player's presence.
namespace UnityEngine.SocialPlatforms
{
    public enum UserState
    {
        Online = 0,
        Offline = 3
    }
}
