/// <summary>
/// Tower data contract: the owning site, current and per-level data, the tower type, the main level
/// and two extra levels, and an active flag.
/// </summary>
public interface ITower_Data
{
    ITowerLand iTowerLand { get; set; }
    TowerData towerData { get; }
    TowerData GetDataWithLevel(int level);
    tower.TypeTower TypeTower { get; }
    int Level { get; set; }
    int LevelExtra1 { get; set; }
    int LevelExtra2 { get; set; }
    bool active { get; }
}
