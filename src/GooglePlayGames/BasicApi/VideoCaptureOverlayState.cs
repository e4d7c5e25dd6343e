namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration of video capture overlay states.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary> Unknown. </summary>
        Unknown = -1,

        /// <summary> Shown. </summary>
        Shown = 1,

        /// <summary> Started. </summary>
        Started = 2,

        /// <summary> Stopped. </summary>
        Stopped = 3,

        /// <summary> Dismissed. </summary>
        Dismissed = 4,
    }
}
