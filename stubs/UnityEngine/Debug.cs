// Stand-in for Unity's UnityEngine.Debug (engine stand-in; not the real engine): one line each to Console.Out.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine("Error: " + (message == null ? "Null" : message.ToString()));
        }

        // type, message and where it was thrown, on one line
        public static void LogException(Exception exception)
        {
            string where = "";
            if (exception.StackTrace != null)
            {
                where = " " + exception.StackTrace.Split('\n')[0].Trim();
            }
            // Unity logs the full stack; this keeps one frame.
            Console.Out.WriteLine("Exception: " + exception.GetType().FullName + ": " + exception.Message.Replace('\n', ' ') + where);
        }
    }
}
