// Stand-in for Google Play Games' ResponseStatus (needed by src/GooglePlayGames/BasicApi/Events/IEventsClient.cs).
namespace GooglePlayGames.BasicApi
{
    public enum ResponseStatus
    {
        Success = 1,
        NotAuthorized = -3,
    }
}
