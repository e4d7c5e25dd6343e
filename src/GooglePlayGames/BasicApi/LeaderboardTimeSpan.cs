namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration of time span codes. The values must match
    /// the values Leaderboards.TIME_SPAN_DAILY, Leaderboards.TIME_SPAN_WEEKLY
    /// and Leaderboards.TIME_SPAN_ALL_TIME.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>One day.</summary>
        Daily = 1,

        /// <summary>One week.</summary>
        Weekly = 2,

        /// <summary>Time immemorial.</summary>
        AllTime = 3,
    }
}
