// Stand-in for the phone's native share sheet: logs what it would share.
using System.IO;
using UnityEngine;

public static class EtceteraAndroid
{
    public static void shareWithNativeShareIntent(string text, string subject, string chooserTitle, string imagePath) =>
        Debug.Log("Share \"" + text + "\" with image " + imagePath + " (" + new FileInfo(imagePath).Length + " bytes)");
}
