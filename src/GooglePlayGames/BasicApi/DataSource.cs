namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Values to indicate whether a data is loaded from a cache or from the network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Load from cache, and load from network if cache is invalid.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Load from networking.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
