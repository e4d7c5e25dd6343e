/// <summary>
/// Contract for setting up an upgrade element against a given tower land.
/// </summary>
public interface ICircleUpgradeTower_Setup
{
    void Setup(ITowerLand iTowerLand);
}
