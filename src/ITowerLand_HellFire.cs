/// <summary>
/// Exposes whether the tower site is currently under hell fire.
/// </summary>
public interface ITowerLand_HellFire
{
    bool isHellFire { get; }
}
