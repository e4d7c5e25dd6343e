/// <summary>
/// Contract for applying hell fire to a tower for a given time and index.
/// </summary>
public interface ITower_HellFire
{
    void HellFire(float timeHellFire, int index);
}
