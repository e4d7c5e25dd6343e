namespace upgradeTowerInGame
{
    /// <summary>
    /// Item of the radial tower menu: Action runs it (upgrade, sell, move), Reset returns it to its
    /// idle look.
    /// </summary>
    public interface IItemUpgradeTower
    {
        void Action();
        void Reset();
    }
}
