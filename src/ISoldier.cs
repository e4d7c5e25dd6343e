/// <summary>
/// Soldier unit: an army unit linked to its land and tower, with selection and shield display.
/// </summary>
public interface ISoldier : IArmy, ISoldier_Data, ISoldier_Display
{
}
