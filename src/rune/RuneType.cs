namespace rune
{
    /// <summary>
    /// Rune kinds: attack (red: damage, attack speed, crit), support (purple: cooldown, move speed,
    /// reborn) and defense (green: heal, hp, damage prevention). The kinds run from 0 with no gap,
    /// since the bags cast indices to this enum; all is the show-every-kind filter and stays last.
    /// </summary>
    public enum RuneType
    {
        attack,
        support,
        defense,
        all
    }
}
