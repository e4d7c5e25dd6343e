using GooglePlayGames;
using TMPro;
using UnityEngine;

namespace Game.Tests.Boot
{
    /// <summary>
    /// Base of the boot, account and world-map tests: reading a board's texts, the player's
    /// sign-in and the game's database manager.
    /// </summary>
    public abstract class SceneTest : GameTest
    {
        protected static string TextOf(Component board, string field)
        {
            return Get<TextMeshPro>(board, field).text;
        }

        /// <summary>The player signs in through the game's ServiceManager, as the title screen does.</summary>
        protected static void SignIn(string playerId)
        {
            PlayGamesPlatform.PlayerId = playerId;
            Make<ServiceManager>();
            ServiceManager.SignInService(null);
        }

        protected static FirebaseDatabaseManager Database()
        {
            return Make<FirebaseDatabaseManager>();
        }
    }
}
