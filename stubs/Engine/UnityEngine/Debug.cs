// Stands in for UnityEngine.Debug: the engine's log, written to the console (errors to stderr).
using System;

namespace UnityEngine
{
    public static class Debug
    {
#if DEBUG
        public static readonly bool isDebugBuild = true;
#else
        public static readonly bool isDebugBuild = false;
#endif

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }
}
