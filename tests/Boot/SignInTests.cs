using GooglePlayGames;
using Xunit;

namespace Game.Tests.Boot
{
    public class SignInTests : SceneTest
    {
        // What a sign-in callback shows (the profile board's backup and recover show the player's
        // name) already sees the player signed in.
        [Fact]
        public void SignInCallbackAlreadySeesThePlayerSignedIn()
        {
            PlayGamesPlatform.PlayerId = "p-7";
            PlayGamesPlatform.PlayerName = "Kai";
            Make<ServiceManager>();
            bool signedIn = false;
            string name = null;

            ServiceManager.SignInService(ok =>
            {
                signedIn = ServiceManager.IsSignInService();
                name = StaticData.playerName;
            });

            Assert.True(signedIn);
            Assert.Equal("Kai", name);
        }
    }
}
