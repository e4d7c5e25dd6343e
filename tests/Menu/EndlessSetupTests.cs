/*
 * Drives the EndlessSetup editor window against the endless-rank paths on the game server. It
 * seeds a season and three players, feeds typed values and button clicks through GUILayout, and
 * runs one OnGUI pass after each action. It then reads the server back to check the saved season,
 * a deletion that removes one player only, and a reset that waits for a confirming click.
 */
using System;
using System.Collections.Generic;
using gameServer;
using rank;
using UnityEngine;
using Xunit;

namespace Game.Tests.Menu
{
    public class EndlessSetupTests : MenuTest
    {
        const string PathSetup = "Rank/RankEndless/Setup";
        /// <summary>
        /// Each player is stored at PathData + "/" + its id, which is how the deletion checks read
        /// them.
        /// </summary>
        const string PathData = "Rank/RankEndless/PlayerData";

        [Fact]
        public void EditorSetsTheSeasonListsPlayersByWaveAndDeletesOrResetsThem()
        {
            // Signed out, to show the editor reaches the server without a player sign-in.
            Services(signIn: false);
            Upload(PathSetup, new EndlessSetupServer { start = new DateTime(2024, 1, 1, 8, 0, 0), end = new DateTime(2024, 1, 8), map = 3 });
            Upload(PathData, new Dictionary<string, PlayerRank_Endless>
            {
                { "a", new PlayerRank_Endless { id = "a", playerName = "Ann", waveCurrent = 5 } },
                { "b", new PlayerRank_Endless { id = "b", playerName = "Bob", waveCurrent = 9 } },
                { "c", new PlayerRank_Endless { id = "c", playerName = "Cid", waveCurrent = 7 } },
            });
            EndlessSetup editor = Make<EndlessSetup>();
            Engine.Tick();

            // Fields in order: start h, m, s, day, month, year; end the same; map.
            GUILayout.Type(null, null, null, "2", "3", "2025", null, null, null, "9", "3", "2025", "7");
            GUILayout.Click("Push");
            // A null field keeps its current value. So the start keeps the uploaded 8:00:00 time
            // while its day, month and year come from the typed text, and the end keeps its
            // midnight time.
            Call(editor, "OnGUI");
            EndlessSetupServer season = Fetch<EndlessSetupServer>(PathSetup);
            Assert.Equal(new DateTime(2025, 3, 2, 8, 0, 0), season.start);
            Assert.Equal(new DateTime(2025, 3, 9), season.end);
            Assert.Equal(7, season.map);

            // Rows are listed by wave, best first: "0. Bob", "1. Cid", "2. Ann".
            GUILayout.Click("0. Bob");
            GUILayout.Click("Delete player");
            Call(editor, "OnGUI");
            // Only the selected player's record is gone; the other two remain.
            Assert.Null(ServerJson(PathData + "/b"));
            Assert.NotNull(ServerJson(PathData + "/a"));
            Assert.NotNull(ServerJson(PathData + "/c"));

            GUILayout.Click("Reset database");
            Call(editor, "OnGUI");
            // The first Reset click only asks for confirmation, so the data is still there until
            // "Yes" removes the whole PathData node.
            Assert.NotNull(ServerJson(PathData));
            GUILayout.Click("Yes");
            Call(editor, "OnGUI");
            Assert.Null(ServerJson(PathData));
        }
    }
}
