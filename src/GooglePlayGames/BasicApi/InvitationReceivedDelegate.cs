namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate to pass to RegisterInvitationDelegate so we can tell when we
    /// get an invitation delegate and what it is.
    /// <param name="invitation">The invitation being worked on.</param>
    /// <param name="shouldAutoAccept">Whether the plugin thinks it should
    /// auto accept the invitation or not.</param>
    /// </summary>
    public delegate void InvitationReceivedDelegate(
            GooglePlayGames.BasicApi.Multiplayer.Invitation invitation,
            bool shouldAutoAccept);
}
