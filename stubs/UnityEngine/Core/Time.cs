// Stand-in for Unity's Time: the clock that Engine.Tick advances (scaled by timeScale; unscaled by the step).
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time;
        internal static double s_UnscaledTime;

        // Waits and delays end when the clock is within this of their end (steps like 0.05 add up with rounding errors).
        internal const double Epsilon = 1e-5;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time => (float)s_Time;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            s_Time = 0;
            s_UnscaledTime = 0;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
