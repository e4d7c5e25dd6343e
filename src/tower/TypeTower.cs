namespace tower
{
    /// <summary>
    /// Tower kinds of the build tray. The name is also the tower's asset name and part of its save
    /// and language keys.
    /// </summary>
    public enum TypeTower
    {
        towerSoldier,
        towerArcher,
        towerWizart,
        towerCannon
    }
}
