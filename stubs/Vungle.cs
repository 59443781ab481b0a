// Stand-in for the Vungle ads plug-in, not a rebuild of it: it never has an ad available and
// logs what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdFinishedEventArgs
{
    public bool IsCompletedView;
    public double TimeWatched;
    public double TotalDuration;
}

public static class Vungle
{
#pragma warning disable 67
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
#pragma warning restore 67

    public static void init(string androidAppId, string iosAppId, string winAppId) { Debug.Log("Vungle.init " + androidAppId); }
    public static bool isAdvertAvailable() { return false; }
    public static void playAdWithOptions(Dictionary<string, object> options) { Debug.Log("Vungle.playAdWithOptions " + string.Join(",", options)); }
}
