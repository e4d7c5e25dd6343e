/// <summary>
/// Pop-up text sprites, as indices into PopText's sprites; 3 is the crit that heroes show.
/// </summary>
public enum CHARACTER_EFF
{
    WEAKNESS_HIT = 3
}
