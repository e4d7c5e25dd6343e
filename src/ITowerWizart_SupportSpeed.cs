/// <summary>
/// Exposes whether the supporting tower currently has energy.
/// </summary>
public interface ITowerWizart_SupportSpeed
{
    bool HasEnergy { get; }
}
