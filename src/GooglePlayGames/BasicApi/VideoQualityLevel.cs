namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Values to define what levels are supported.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary> Unknown. </summary>
        Unknown = -1,

        /// <summary> Standard Definition. </summary>
        SD = 0,

        /// <summary> High-Definition. </summary>
        HD = 1,

        /// <summary> Extra High-Definition. </summary>
        XHD = 2,

        /// <summary> Full HD. </summary>
        FullHD = 3,
    }
}
