// Stand-in for the Play services Java wrapper com.google.android.gms.common.api.GoogleApiClient (needed by src/Com/Google/Android/Gms/Games/Stats/Stats.cs).
namespace Com.Google.Android.Gms.Common.Api
{
    public class GoogleApiClient
    {
    }
}
