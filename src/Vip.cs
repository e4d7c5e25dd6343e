using language;

/// <summary>
/// The VIP table. The VIP level is the player level (0 = no VIP); levels run 0 to 12, as the
/// player exp table StaticData.GetExpForLevelPlayer has 12 steps. Name and description come from
/// the language keys "nameVip" ("@" = level) and "describeVip-&lt;field&gt;" ("@" = value), one
/// line per reduction above 0, the way RuneData describes its properties.
/// </summary>
public class Vip
{
    private static readonly Vip[] allVips =
    {
        //      level, hell fire reload (s), hero revival (s), pet upgrade price (%), tower build time (%)
        new Vip(0, 0, 0, 0, 0),
        new Vip(1, 2, 1, 0, 0),
        new Vip(2, 4, 1, 2, 0),
        new Vip(3, 6, 2, 4, 5),
        new Vip(4, 8, 2, 6, 5),
        new Vip(5, 10, 3, 8, 10),
        new Vip(6, 12, 4, 10, 10),
        new Vip(7, 14, 5, 12, 15),
        new Vip(8, 16, 6, 14, 15),
        new Vip(9, 18, 7, 16, 20),
        new Vip(10, 20, 8, 18, 20),
        new Vip(11, 25, 9, 20, 25),
        new Vip(12, 30, 10, 25, 30),
    };

    public static Vip GetVip(int level)
    {
        return allVips[level];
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
    // Seconds off the 80 s hell-fire reload.
    public readonly int reduceTimeLoadHellFire;
    // Seconds off the hero's revival time.
    public readonly int reduceTimeRevival;
    // Percent off the pet upgrade price.
    public readonly int reducePriceUpgradePet;
    // Percent off the tower build time.
    public readonly int reduceTimeBuildTower;

    private Vip(int level, int reduceTimeLoadHellFire, int reduceTimeRevival, int reducePriceUpgradePet, int reduceTimeBuildTower)
    {
        this.level = level;
        this.reduceTimeLoadHellFire = reduceTimeLoadHellFire;
        this.reduceTimeRevival = reduceTimeRevival;
        this.reducePriceUpgradePet = reducePriceUpgradePet;
        this.reduceTimeBuildTower = reduceTimeBuildTower;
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
