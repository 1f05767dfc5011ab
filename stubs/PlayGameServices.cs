// Stand-in for the sign-in and achievements service: signed out until the host sets signedIn.
using UnityEngine;

namespace Prime31;

public static class PlayGameServices
{
    public static bool signedIn;

    public static bool isSignedIn() => signedIn;

    public static void unlockAchievement(string achievementId, bool showNotification) =>
        Debug.Log("PlayGameServices unlockAchievement " + achievementId);
}
