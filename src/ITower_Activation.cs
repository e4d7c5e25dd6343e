/// <summary>
/// Contract for disabling a tower for a given time.
/// </summary>
public interface ITower_Activation
{
    void DisableTower(float time);
}
