// Stand-in for Google Play Games' Multiplayer.Invitation (needed by src/GooglePlayGames/BasicApi/InvitationReceivedDelegate.cs); the game has no multiplayer.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}
