public static class InfoManager
{
    /// <summary>
    /// Names of the hero effect prefabs that CallEffect pools; each value is the prefab's name.
    /// </summary>
    public static class Effect
    {
        public const string healArcher = "healArcher";
        public const string explosionHero = "explosionHero";
    }
}
