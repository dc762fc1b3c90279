using UnityEngine;

namespace UtilitisLibrary
{
    /// <summary>
    /// The game's analytics events, written to the log.
    /// </summary>
    public static class CustomAnalytics
    {
        public static void logLevelStarted(string message, string level)
        {
            Debug.Log("Analytics: " + message + level);
        }

        public static void logLevelFailed(string message, string level)
        {
            Debug.Log("Analytics: " + message + level);
        }

        public static void logLevelCompleted(string message, string level)
        {
            Debug.Log("Analytics: " + message + level);
        }

        public static void logDesignEvent(string eventName)
        {
            Debug.Log("Analytics: " + eventName);
        }
    }
}
