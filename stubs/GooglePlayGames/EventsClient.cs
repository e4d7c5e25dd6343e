// Stand-in for Google Play Games' events client (behind PlayGamesPlatform.Events): records each event's count while the player is signed in.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames
{
    public class EventsClient : IEventsClient
    {
        readonly PlayGamesPlatform platform;
        readonly Dictionary<string, ulong> counts = new Dictionary<string, ulong>();

        internal EventsClient(PlayGamesPlatform platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// The source argument is ignored here: counts always come from this in-memory dictionary,
        /// while the real client reads from its cache or the network as the source asks.
        /// </summary>
        public void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback)
        {
            if (!platform.IsAuthenticated())
            {
                callback(ResponseStatus.NotAuthorized, new List<IEvent>());
                return;
            }
            callback(ResponseStatus.Success, counts.Select(c => (IEvent)new RecordedEvent(c.Key, c.Value)).ToList());
        }

        public void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback)
        {
            ulong count;
            if (!platform.IsAuthenticated())
            {
                callback(ResponseStatus.NotAuthorized, null);
                return;
            }
            counts.TryGetValue(eventId, out count);
            callback(ResponseStatus.Success, new RecordedEvent(eventId, count));
        }

        public void IncrementEvent(string eventId, uint stepsToIncrement)
        {
            if (!platform.IsAuthenticated())
            {
                return;
            }
            ulong count;
            counts.TryGetValue(eventId, out count);
            counts[eventId] = count + stepsToIncrement;
        }

        class RecordedEvent : IEvent
        {
            public RecordedEvent(string id, ulong count)
            {
                Id = id;
                CurrentCount = count;
            }

            public string Id { get; }
            public ulong CurrentCount { get; }
        }
    }
}
