/*
 * Shows interstitial ads on a fixed request schedule unless the player has turned ads off for
 * good, and plays rewarded videos that credit the shop. Start loads the saved opt-out flag and
 * preloads an interstitial so one is ready when ShowAd picks a request. RemoveAdsPermanently saves
 * the flag and also clears it in memory, so ads stop in the current session as well.
 */
using Prime31;
using UnityEngine;

public class Ads : MonoBehaviour
{
    private static int PlaysBetweenAds = 3;
    private static int InitialPlaysBeforeAd = 2;
    private static int NumAdsRequest;
    public static string AdsAllowedPref = "AdsAllowedPref";
    /// <summary>
    /// Static, so one setting covers every Ads instance; it stays true until Start reads the saved
    /// value.
    /// </summary>
    private static bool AdsAllowed = true;
    public Zigzag.ZIRShop Shop;

    // Use this for initialization
    private void Start()
    {
        // A missing preference reads as true, so ads are on until removed.
        AdsAllowed = PlayerPrefsX.GetBool(Ads.AdsAllowedPref, true);
        if (!AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.PreloadInterstitial();
        }
    }

    public static void ShowAd()
    {
        if (Ads.AdsAllowed == false)
        {
            return;
        }
        Ads.NumAdsRequest++;
        // The counter rises before the test, so with 3 and 2 an ad shows on requests 2, 5, 8 and
        // so on.
        if (Ads.NumAdsRequest % Ads.PlaysBetweenAds == Ads.InitialPlaysBeforeAd)
        {
            Debug.Log("ShowAd showInterstitial");
            AppLovin.ShowInterstitial();
        }
        else
        {
            Debug.Log("no ad");
        }
        return;
    }

    public static void RemoveAdsPermanently()
    {
        PlayerPrefsX.SetBool(Ads.AdsAllowedPref, false);
        PlayerPrefs.Save();
        Ads.AdsAllowed = false;
        return;
    }

    public void ShowRewardedVideo()
    {
        Debug.Log("Ads ShowRewardedVideo");
        if (UnityEngine.Advertisements.Advertisement.isReady(null))
        {
            UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", new UnityEngine.Advertisements.ShowOptions
            {
                pause = true,
                resultCallback = result =>
                {
                    Debug.Log("Unity Ads .didCompleteRewardedVideo");
                    // Skipped or failed views give no reward.
                    if (result == UnityEngine.Advertisements.ShowResult.Finished && Shop != null)
                    {
                        Shop.RewardedVideoComplete();
                    }
                }
            });
        }
    }
}
