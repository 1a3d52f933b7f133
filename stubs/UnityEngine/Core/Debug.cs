// Stands in for the Unity engine: Debug, writing to Engine.Log (the console's stderr unless set otherwise).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string level, object message) => Engine.Log?.WriteLine(level + (message ?? "Null"));

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogException(Exception exception) { Engine.ExceptionCount++; Write("Exception: ", exception); }
    }
}
