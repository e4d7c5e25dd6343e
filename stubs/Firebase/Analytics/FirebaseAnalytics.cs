// Stand-in for Firebase Analytics' FirebaseAnalytics: records the events it is given (nothing is sent).
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string EventPurchase = "purchase";
        public const string ParameterItemId = "item_id";
        public const string ParameterValue = "value";
        public const string ParameterCurrency = "currency";
        public const string ParameterLevel = "level";

        static readonly List<LoggedEvent> loggedEvents = new List<LoggedEvent>();

        static FirebaseAnalytics()
        {
            UnityEngine.Engine.OnReset += () => loggedEvents.Clear();
        }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        /// <summary>
        /// Records each event as given, with no check of its name, whereas Firebase Analytics drops
        /// an event whose name breaks its naming rules.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            var values = new Dictionary<string, object>();
            foreach (Parameter parameter in parameters) values[parameter.Name] = parameter.Value;
            loggedEvents.Add(new LoggedEvent(name, values));
        }

        /// <summary>Stand-in only: the events logged since the last Engine.Reset, in order.</summary>
        public static IReadOnlyList<LoggedEvent> LoggedEvents
        {
            get { return loggedEvents; }
        }
    }

    /// <summary>Stand-in only: one recorded event.</summary>
    public sealed class LoggedEvent
    {
        internal LoggedEvent(string name, IReadOnlyDictionary<string, object> parameters)
        {
            Name = name;
            Parameters = parameters;
        }

        public string Name { get; private set; }
        public IReadOnlyDictionary<string, object> Parameters { get; private set; }
    }
}
