// Stand-in for Google Play Games' CommonStatusCodes: result codes of the service calls.
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
        Success = 0,
        SignInRequired = 4,
    }
}
