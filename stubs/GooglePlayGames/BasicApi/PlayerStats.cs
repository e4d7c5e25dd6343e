// Stand-in for Google Play Games' PlayerStats: the signed-in player's statistics (-1 = unset).
namespace GooglePlayGames.BasicApi
{
    public class PlayerStats
    {
        public PlayerStats(int daysSinceLastPlayed = -1)
        {
            DaysSinceLastPlayed = daysSinceLastPlayed;
        }

        public int DaysSinceLastPlayed { get; }

        public bool HasDaysSinceLastPlayed()
        {
            return DaysSinceLastPlayed != -1;
        }
    }
}
