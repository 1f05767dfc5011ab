// Stand-in for the Unity Ads service: every video is ready and ends with result.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Finished, Skipped }

public class ShowOptions
{
    public bool pause;
    public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
    public static ShowResult result;

    public static bool isReady(string zone) => true;

    public static void Show(string zone, ShowOptions options)
    {
        Debug.Log("Advertisement Show video in zone " + zone + ", pause " + options.pause);
        options.resultCallback?.Invoke(result);
    }
}
