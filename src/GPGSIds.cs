/// <summary>
/// Collects the leaderboard and achievement identifier strings as public constants, so calling code
/// refers to a named field rather than repeating a literal. There are four leaderboard constants
/// and six achievement constants. Because they are const, their values are copied into each calling
/// assembly at compile time.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_all_star__normal = "LEADERBOARD_ALL_STAR_NORMAL_ID";

    public const string achievement_take_down_the_boss_map_1 = "ACHIEVEMENT_TAKE_DOWN_THE_BOSS_MAP_1_ID";

    public const string achievement_over_1_boss_defeated = "ACHIEVEMENT_OVER_1_BOSS_DEFEATED_ID";

    public const string leaderboard_all_star__very_hard = "LEADERBOARD_ALL_STAR_VERY_HARD_ID";

    public const string achievement_unlock_level_6 = "ACHIEVEMENT_UNLOCK_LEVEL_6_ID";

    public const string leaderboard_unlock_level = "LEADERBOARD_UNLOCK_LEVEL_ID";

    public const string leaderboard_all_star__hard = "LEADERBOARD_ALL_STAR_HARD_ID";

    public const string achievement_over_69_enemies_defeated = "ACHIEVEMENT_OVER_69_ENEMIES_DEFEATED_ID";

    public const string achievement_unlock_level_15 = "ACHIEVEMENT_UNLOCK_LEVEL_15_ID";

    public const string achievement_over_96_enemies_defeated = "ACHIEVEMENT_OVER_96_ENEMIES_DEFEATED_ID";
}
