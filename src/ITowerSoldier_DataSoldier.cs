/// <summary>
/// Returns the soldier data for a given level.
/// </summary>
public interface ITowerSoldier_DataSoldier 
{
    SoldierData GetDataSoldierWithLevel(int level);
}
