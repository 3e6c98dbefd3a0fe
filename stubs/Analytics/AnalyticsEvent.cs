// Stand-in for the analytics service (not served here): an event is only logged.
using UnityEngine;

public static class AnalyticsEvent
{
    public static void LogEvent(string name) { Debug.Log("Analytics: " + name); }
}
