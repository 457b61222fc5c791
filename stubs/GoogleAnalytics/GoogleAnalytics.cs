// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3, EventHitBuilder): no service; each hit is
// printed with its values.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession() => Host.Print("Analytics session started");
    public void LogScreen(string title) => Host.Print("Analytics screen: " + title);
    public void LogEvent(EventHitBuilder builder) => Host.Print("Analytics event: " + builder.category + " " + builder.action);
}

public class EventHitBuilder
{
    internal string category, action;

    public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
    public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
}
