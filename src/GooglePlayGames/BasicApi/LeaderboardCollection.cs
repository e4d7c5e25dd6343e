namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration of leaderboard collection codes. The values must
    /// match Leaderboards.COLLECTION_PUBLIC and
    /// Leaderboards.COLLECTION_SOCIAL.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>The public collection.</summary>
        Public = 1,

        /// <summary>The social collection.</summary>
        Social = 2,
    }
}
