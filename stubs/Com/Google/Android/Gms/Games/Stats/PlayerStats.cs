// Stand-in for the Play services Java wrapper com.google.android.gms.games.stats.PlayerStats (needed by src/Com/Google/Android/Gms/Games/Stats/Stats_LoadPlayerStatsResult.cs).
namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }
}
