/*
 * Loads another player's profile from the test database into the profile board and checks the
 * name, map count, star counts, hero level and experience it shows. Then it shares a screenshot of
 * the board, and checks that an id with no stored profile shows the notice instead of the scene.
 */
using System.Collections.Generic;
using System.IO;
using Game.Tests.Boot;
using UnityEngine;
using Xunit;

namespace Game.Tests.WorldMap
{
    public class ProfileOtherTests : SceneTest
    {
        [Fact]
        public void AnotherPlayersProfileShowsAndSharesAPicture()
        {
            Database();
            // The profile is stored under "ProfileInfo/ann", and ShowProfile("ann") reads it back
            // from there.
            Upload("ProfileInfo/ann", new ProfileInfo
            {
                playerName = "Ann", mapCurrent = 14, starNormal = 30, starHard = 12, starVeryHard = 3, levelPlayer = 2, expExtraPlayer = 500,
                listHero = new List<ProfileInfo.Hero> { new ProfileInfo.Hero { type = hero.TypeHero.heroArcher, level = 5 } }
            });
            BoardProfileOther board = ProfileBoard<BoardProfileOther>();
            board.RunCache();

            board.ShowProfile("ann");

            Assert.True(Get<GameObject>(board, "scene").activeSelf);
            // The map count shows mapCurrent 14 against a total of 37.
            Assert.Equal(("Ann", "14/37", "30", "12", "3"), (TextOf(board, "nameText"), TextOf(board, "countMap"),
                TextOf(board, "countStartNormal"), TextOf(board, "countStarHard"), TextOf(board, "countStarVeryHard")));
            BoardProfile_Character heroRow = Get<Transform>(board, "heroParent").GetComponentInChildren<BoardProfile_Character>();
            Assert.Equal("5", TextOf(heroRow, "levelText"));
            // Shows extra experience 500 against the 2500 given for player level 2.
            Assert.Equal("<sprite=1> 500/2500", TextOf(Get<ExpPlayer>(board, "expPlayer"), "countExpText"));

            board.ShareScreenShot();
            // Running 0.3 lets the capture finish, so that exactly one share request with a PNG
            // file exists and the capture button is shown again.
            Engine.Run(0.3f);
            NativeShare.Request shared = Assert.Single(NativeShare.Shared);
            Assert.True(File.Exists(shared.filePath));
            Assert.Equal("image/png", shared.mimeType);
            Assert.True(Get<GameObject>(board, "buttonCap").activeSelf);

            // No profile was uploaded for "nobody".
            board.ShowProfile("nobody");
            Assert.True(Get<GameObject>(board, "notice").activeSelf);
            Assert.False(Get<GameObject>(board, "scene").activeSelf);
        }
    }
}
