// Stand-in for the Play services Java wrapper com.google.android.gms.common.api.Status (needed by src/Com/Google/Android/Gms/Common/Api/Result.cs).
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }
}
