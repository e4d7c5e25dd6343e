namespace showInfo
{
    /// <summary>
    /// Side of the target that a panel sits on; the value indexes FollowObj.offsetsDirect.
    /// </summary>
    public enum Anchor
    {
        west,
        east,
        north,
        south
    }
}
