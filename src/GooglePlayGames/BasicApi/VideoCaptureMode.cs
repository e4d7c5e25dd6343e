namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The video capture mode of the game.
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary> Unknown. </summary>
        Unknown = -1,

        /// <summary> Capture video to a file on the phone's storage. </summary>
        File = 0,

        /// <summary> Stream video. </summary>
        Stream = 1,
    }
}
