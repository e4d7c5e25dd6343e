/// <summary>
/// Pop-up text sprite indices for the heroes.
/// </summary>
public static class EffectType
{
    public const int BuffCrit = (int)CHARACTER_EFF.WEAKNESS_HIT;
}
