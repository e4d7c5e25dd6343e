namespace GooglePlayGames.BasicApi.Events
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Event visibility. This matches the definitions in Events.java
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// This event is hidden from UI. This also means that Event updates
        /// will not be sent to the game.
        /// </summary>
        Hidden = 1, // Events.EVENT_VISIBILITY_HIDDEN

        /// <summary>
        /// This event should be shown to the player and updates sent to the
        /// game.
        /// </summary>
        Revealed = 2, // Events.EVENT_VISIBILITY_REVEALED
    }
}
