namespace hero
{
    /// <summary>
    /// Hero kinds. The name is also the hero's asset name and part of its save and language keys,
    /// and the value is saved as an int (HeroUse), so heroArcher, the default hero, stays 0.
    /// </summary>
    public enum TypeHero
    {
        heroArcher,
        heroWizart,
        heroFire,
        heroDevil,
        heroKnight,
        heroGolem
    }
}
