// Stand-in for the Unity engine (a plain one: nothing is drawn).
// Debug: the log goes to the console (errors, warnings and exceptions to the error stream).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object s_Lock = new object();

        public static readonly Logger logger = new Logger();

        internal static void Write(LogType type, object message)
        {
            // Messages go to the process console: Log to standard output, the other types to
            // standard error after their type name. Unity writes to its own console and log.
            lock (s_Lock)
            {
                string text = message == null ? "Null" : message.ToString();
                if (type == LogType.Log)
                    Console.Out.WriteLine(text);
                else
                    Console.Error.WriteLine(type + ": " + text);
            }
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
    }

    internal enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    /// <summary>Debug.logger.</summary>
    public sealed class Logger
    {
        public void Log(object message)
        {
            Debug.Write(LogType.Log, message);
        }
    }
}
