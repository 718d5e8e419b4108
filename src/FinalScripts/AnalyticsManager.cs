using UnityEngine;

public static class AnalyticsManager
{
    /// <summary> Tracking event to analytics app. </summary>
    public static void registerEvent(string category, string action)
    {
        Application.ExternalCall("_gaq.push(['_trackEvent','" + escape(category) + "','" + escape(action) + "'])");
    }

    /// <summary> Tracking event to analytics app. </summary>
    public static void registerEvent(string category, string action, string label)
    {
        Application.ExternalCall("_gaq.push(['_trackEvent','" + escape(category) + "','" + escape(action) + "','" + escape(label) + "'])");
    }

    /// <summary> Tracking event to analytics app. </summary>
    public static void registerEvent(string category, string action, string label, string value)
    {
        Application.ExternalCall("_gaq.push(['_trackEvent','" + escape(category) + "','" + escape(action) + "','" + escape(label) + "','" + escape(value) + "'])");
    }

    /// <summary> Makes a value safe to place inside a single-quoted script string. </summary>
    private static string escape(string text)
    {
        // A null value comes back unchanged; concatenating null into the script adds nothing, so
        // that argument is sent as an empty quoted string.
        if (text == null)
            return text;
        // Backslashes must be doubled first; otherwise the backslashes added for quotes and line
        // breaks would be doubled as well. For example, a'b\c becomes a\'b\\c.
        return text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
    }
}
