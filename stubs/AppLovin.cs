// Stand-in for the AppLovin ad service: logs the interstitials it preloads and shows.
using UnityEngine;

public static class AppLovin
{
    static bool preloaded;

    public static bool HasPreloadedInterstitial() => preloaded;

    public static void PreloadInterstitial()
    {
        Debug.Log("AppLovin PreloadInterstitial");
        preloaded = true;
    }

    public static void ShowInterstitial() => Debug.Log("AppLovin ShowInterstitial");
}
