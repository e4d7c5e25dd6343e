namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Defines the contract for the C# wrapper of the native Google+ Games
    /// Event API.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Asynchronously loads the list of all events.
        /// </summary>
        /// <param name="source">Where to load the events from.</param>
        /// <param name="callback">Callback. The arguemnts are the
        /// status code and IEvent objects loaded. If status code is
        /// ResponseStatus.Success then the data was loaded successfully,
        /// otherwise it corresponds to a CommonStatusCodes value in case of a
        /// great failure. If status code is ResponseStatus.SuccessWithStale,
        /// it means the data was loaded from cache but it may be outdated
        /// due to lack of connectivity or timeout (the data will be up to
        /// date next time you try to load it, assuming connectivity).
        /// </param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Asynchronously loads the specified event.
        /// </summary>
        /// <param name="source">Where to load the events from.</param>
        /// <param name="eventId">The event identifier to load.</param>
        /// <param name="callback">Callback. The arguemnts are the
        /// status code and IEvent object loaded. If status code is
        /// ResponseStatus.Success then the data was loaded successfully,
        /// otherwise it corresponds to a CommonStatusCodes value in case of a
        /// great failure. If status code is ResponseStatus.SuccessWithStale,
        /// it means the data was loaded from cache but it may be outdated
        /// due to lack of connectivity or timeout (the data will be up to
        /// date next time you try to load it, assuming connectivity).
        /// </param>
        void FetchEvent(DataSource source,
            string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event.
        /// </summary>
        /// <param name="eventId">The event identifier to increment.</param>
        /// <param name="stepsToIncrement">The number of steps to
        /// increment the event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
