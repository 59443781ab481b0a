// Stand-in for the analytics service: each event hit is logged.
using UnityEngine;

public class Analytics
{
    public static readonly Analytics gua = new Analytics();
    public void sendEventHit(string category, string action) { Debug.Log("Analytics event " + category + " " + action); }
}
