using language;

/// <summary>
/// The VIP table. The VIP level is the player level (0 = no VIP); levels run 0 to 12, as the
/// player exp table StaticData.GetExpForLevelPlayer has 12 steps. Name and description come from
/// the language keys "nameVip" ("@" = level) and "describeVip-&lt;field&gt;" ("@" = value), one
/// line per reduction above 0, the way RuneData describes its properties.
/// </summary>
public class Vip
{
    // One value per VIP level, 0 to 12.
    // Seconds off the 80 s hell-fire reload.
    private static readonly int[] reduceTimesLoadHellFire = { 0, 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 25, 30 };
    // Seconds off the hero's revival time.
    private static readonly int[] reduceTimesRevival = { 0, 1, 1, 2, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
    // Percent off the pet upgrade price.
    private static readonly int[] reducePricesUpgradePet = { 0, 0, 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 25 };
    // Percent off the tower build time.
    private static readonly int[] reduceTimesBuildTower = { 0, 0, 0, 5, 5, 10, 10, 15, 15, 20, 20, 25, 30 };

    public static Vip GetVip(int level)
    {
        return new Vip(level);
    }

    public static int levelCurrent
    {
        get => StaticData.GetLevelPlayer();
    }

    public static Vip vipCurrent
    {
        get => GetVip(levelCurrent);
    }

    public readonly int level;

    public int reduceTimeLoadHellFire { get => reduceTimesLoadHellFire[level]; }
    public int reduceTimeRevival { get => reduceTimesRevival[level]; }
    public int reducePriceUpgradePet { get => reducePricesUpgradePet[level]; }
    public int reduceTimeBuildTower { get => reduceTimesBuildTower[level]; }

    private Vip(int level)
    {
        this.level = level;
    }

    public string GetName()
    {
        return LanguageManager.GetText("nameVip").Replace("@", level.ToString());
    }

    public string GetDescribe()
    {
        string describe = "";
        describe += DescribeLine("reduceTimeLoadHellFire", reduceTimeLoadHellFire);
        describe += DescribeLine("reduceTimeRevival", reduceTimeRevival);
        describe += DescribeLine("reducePriceUpgradePet", reducePriceUpgradePet);
        describe += DescribeLine("reduceTimeBuildTower", reduceTimeBuildTower);
        if (describe != "")
            describe = describe.Remove(describe.Length - 1);
        return describe;
    }

    private string DescribeLine(string field, int value)
    {
        if (value <= 0)
            return "";
        return LanguageManager.GetText("describeVip-" + field).Replace("@", value.ToString()) + "\n";
    }
}
