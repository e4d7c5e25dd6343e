/// <summary>
/// Pop-up text sprite indices for the soldiers; the crit is the one the towers show.
/// </summary>
public static class TypeTextEff
{
    public const int Crit = 1;
}
