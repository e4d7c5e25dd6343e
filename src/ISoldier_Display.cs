/// <summary>
/// Contract for a soldier's selection display and its timed shield effect.
/// </summary>
public interface ISoldier_Display
{
    void Selected(bool selected);

    void CallShieldHellFire(float time);
}
