/// <summary>
/// Links a soldier to its tower land and to its soldier tower.
/// </summary>
public interface ISoldier_Data
{
    ITowerLand iTowerLand { get; set; }
    ITowerSoldier iTowerSoldier { get; set; }
}
