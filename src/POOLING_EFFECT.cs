/// <summary>
/// Pooled effects, as indices into CallEffect's effect sources.
/// </summary>
public enum POOLING_EFFECT
{
    EXPLOSIVE,
    HIT,
    REDEXPLOSIVE,
    THUNDER
}
