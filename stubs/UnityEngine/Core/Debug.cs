// Stand-in for Unity's Debug: the log, written through Engine.LogHandler (the console by default).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Engine.LogHandler?.Invoke(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Engine.LogHandler?.Invoke("Warning: " + message); }
        public static void LogError(object message) { Engine.LogHandler?.Invoke("Error: " + message); }
        public static void LogException(Exception exception) { Engine.LogHandler?.Invoke("Exception: " + exception); }
    }
}
