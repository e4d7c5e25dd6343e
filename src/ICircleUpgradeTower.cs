/// <summary>
/// Radial tower menu, bound to the tower land it serves.
/// </summary>
public interface ICircleUpgradeTower : ICircleUpgradeTower_Setup
{
}
