namespace GooglePlayGames.BasicApi
{
    /// <summary>Starting positions for leaderboard scores.</summary>
    public enum LeaderboardStart
    {
        /// <summary>The top scores of the leaderboard.</summary>
        TopScores = 1,

        /// <summary>
        /// The scores immediately around the current player's score.
        /// </summary>
        PlayerCentered = 2,
    }
}
