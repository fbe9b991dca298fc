// Stand-in for the Unity engine's Application and Debug. There is no browser or app to close:
// OpenURL and Quit are logged. A log message goes to the console and to logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Log = 3
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static bool isPlaying { get; internal set; } = true;

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Quit");
            isPlaying = false;
        }

        internal static void Log(object message, LogType type)
        {
            Console.WriteLine(message);
            logMessageReceived?.Invoke(message?.ToString(), "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message, LogType.Log);

        public static void LogError(object message) => Application.Log(message, LogType.Error);
    }
}
