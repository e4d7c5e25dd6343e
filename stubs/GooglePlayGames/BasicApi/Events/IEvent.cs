// Stand-in for Google Play Games' IEvent (needed by src/GooglePlayGames/BasicApi/Events/IEventsClient.cs): an event and its count.
namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
        string Id { get; }
        ulong CurrentCount { get; }
    }
}
