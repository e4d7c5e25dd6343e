/// <summary>
/// Wizard tower: a tower that lends its energy to the other towers on its land.
/// </summary>
public interface ITowerWizart : ITower, ITowerWizart_SupportSpeed
{
}
