// Stand-in for Firebase.Analytics: every call is logged in one line and nothing is sent.
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static readonly string EventLogin = "login";
        public static readonly string EventScreenView = "screen_view";
        public static readonly string ParameterScreenName = "screen_name";

        public static void LogEvent(string name) => Debug.Log("Firebase Analytics stand-in: LogEvent " + name);

        /// <summary>
        /// This is the only parameter overload here, but the SDK also has overloads that take long,
        /// double or int values or an array of Parameter.
        /// </summary>
        public static void LogEvent(string name, string parameterName, string parameterValue) =>
            Debug.Log("Firebase Analytics stand-in: LogEvent " + name + " " + parameterName + "=" + parameterValue);

        public static void SetAnalyticsCollectionEnabled(bool enabled) =>
            Debug.Log("Firebase Analytics stand-in: SetAnalyticsCollectionEnabled " + enabled);

        public static void SetUserId(string userId) => Debug.Log("Firebase Analytics stand-in: SetUserId " + userId);
    }
}
