// Stand-in for the Play services Java wrapper Stats_LoadPlayerStatsResultObject (needed by src/Com/Google/Android/Gms/Games/Stats/Stats.cs).
namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
