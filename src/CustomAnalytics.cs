using Firebase.Analytics;

/// <summary>
/// The game's analytics events, logged through Firebase Analytics.
/// </summary>
public static class CustomAnalytics
{
    /// <summary>
    /// Logged when a level starts.
    /// </summary>
    public static void LogEventPlayMap(int map, int level, GameMode mode)
    {
        FirebaseAnalytics.LogEvent("play_map",
            new Parameter("map", map),
            new Parameter(FirebaseAnalytics.ParameterLevel, level),
            new Parameter("mode", mode.ToString()));
    }

    /// <summary>
    /// Logged when a store purchase is paid; price is in the store currency.
    /// </summary>
    public static void LogPurchase(string productId, int price, string currency)
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventPurchase,
            new Parameter(FirebaseAnalytics.ParameterItemId, productId),
            new Parameter(FirebaseAnalytics.ParameterValue, price),
            new Parameter(FirebaseAnalytics.ParameterCurrency, currency));
    }
}
