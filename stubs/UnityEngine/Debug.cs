// Stand-in for Unity's Debug: one line per message on standard output ("Error: " prefix for errors
// and exceptions).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Write("", message);

        public static void LogError(object message) => Write("Error: ", message);

        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace?.Split('\n')[0].Trim();
            Write("Error: ", exception.GetType().FullName + ": " + exception.Message + (string.IsNullOrEmpty(where) ? "" : " (" + where + ")"));
        }

        static void Write(string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Out.WriteLine(prefix + text.Replace("\r", "").Replace("\n", " "));
        }
    }
}
