using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Zigzag;
using Zigzag.Types;

// The stand-ins keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly StringWriter log = new();
    readonly GameObject controller;
    string Log => log.ToString();

    // A new run on a new phone, with the scene's GameController object.
    public JobTests()
    {
        Console.SetOut(log);
        // Setting the path also nulls the cached prefs, and the new folder has no prefs.txt, so
        // every key starts at its default.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Application.LoadLevel("Test");
        // The field is private and static, so only reflection can reset it; if it were renamed,
        // GetField would give null and SetValue would throw here.
        typeof(Ads).GetField("NumAdsRequest", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        PlayGameServices.signedIn = false;
        controller = new GameObject("GameController") { tag = "GameController" };
        controller.AddComponent<AudioSource>();
        controller.AddComponent<Leaderboard>();
        controller.AddComponent<ZIRGameController>().highScore = 42;
        controller.AddComponent<ZIRShop>().rewardedVideoCoins = 25;
        controller.AddComponent<Ads>().Shop = controller.GetComponent<ZIRShop>();
        controller.AddComponent<ZIRLoadLevel>();
        controller.SendMessage("Start");
    }

    /// <summary>
    /// Split yields one more piece than there are matches: "xAyAz".Split("A") gives three pieces,
    /// so the count is 2.
    /// </summary>
    int Count(string text) => Log.Split(text).Length - 1;

    /// <summary>
    /// A new Ads on its own object, started as a later scene would start it.
    /// </summary>
    static void StartAds() => new GameObject("Ads").AddComponent<Ads>().gameObject.SendMessage("Start");

    // What count ShowAds log, a mark each: "A" for an interstitial, "-" for no ad.
    string ShowAds(int count)
    {
        // Only the log written after this point is read, so earlier output cannot leak into the
        // marks.
        var before = Log.Length;
        for (int i = 0; i < count; i++)
            Ads.ShowAd();
        // Any logged text other than these two patterns stays in the result and fails the
        // comparison; five calls that log no ad, an interstitial, no ad, no ad, then an
        // interstitial give "-A--A".
        return Log[before..].Replace("ShowAd showInterstitial\nAppLovin ShowInterstitial\n", "A").Replace("no ad\n", "-");
    }

    [Fact]
    public void InterstitialShowsOnSecondAndEveryThirdRequest()
    {
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Assert.Equal("-A--A", ShowAds(5));
    }

    [Fact]
    public void RemovedAdsCountNothingAndStayOffInALaterRun()
    {
        Ads.RemoveAdsPermanently();
        Assert.Equal("", ShowAds(2));
        // Assigning the path to itself keeps the folder but drops the cached prefs, so only values
        // saved to prefs.txt survive, as on a relaunch.
        Application.persistentDataPath = Application.persistentDataPath;
        StartAds();
        Assert.Equal("", ShowAds(1));
        PlayerPrefsX.SetBool(Ads.AdsAllowedPref, true);
        StartAds();
        Assert.Equal("-A", ShowAds(2));
    }

    [Fact]
    public void RewardedVideoGivesTheShopsCoins()
    {
        var ads = controller.GetComponent<Ads>();
        // Skipped runs first, so the 25 asserted below shows that only the Finished run paid the
        // shop's coins.
        Advertisement.result = ShowResult.Skipped;
        ads.ShowRewardedVideo();
        Advertisement.result = ShowResult.Finished;
        ads.ShowRewardedVideo();
        Assert.Contains("zone rewardedVideoZone, pause True", Log);
        Application.persistentDataPath = Application.persistentDataPath;
        Assert.Equal(25, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void LightTogglesAfterDelayThenEveryFlashTime()
    {
        var renderer = new GameObject("Light").AddComponent<Renderer>();
        var flashing = renderer.gameObject.AddComponent<FlashingLights>();
        (flashing.Delay, flashing.FlashTime) = (2, 0.5f);
        renderer.gameObject.SendMessage("Start");
        // Time adds up to 1.9, 2.1, 2.6 and 3.1 seconds after Start; with a Delay of 2 and a
        // FlashTime of 0.5, the expected states are off only after the switches at 2 and 3.
        var states = Array.ConvertAll(new[] { 1.9f, 0.2f, 0.5f, 0.5f }, t => { MonoBehaviour.PassTime(t); return renderer.enabled; });
        Assert.Equal(new[] { true, false, true, false }, states);
    }

    [Fact]
    public void AchievementUnlocksOnlyWhenSignedIn()
    {
        var leaderboard = controller.GetComponent<Leaderboard>();
        Assert.Equal(20, leaderboard.AchievementsMap.Count);
        leaderboard.ReportAchievement("S.W.A.T.Truck");
        leaderboard.ReportAchievement("Nope");
        Assert.Contains("Not logged in : Nope", Log);
        PlayGameServices.signedIn = true;
        leaderboard.ReportAchievement("S.W.A.T.Truck");
        Assert.Equal(1, Count("unlockAchievement ACHIEVEMENT_ID_SWATTRUCK"));
        // Once signed in, an unknown name is expected to throw rather than be logged.
        Assert.Throws<KeyNotFoundException>(() => leaderboard.ReportAchievement("Nope"));
    }

    [Fact]
    public void ButtonsLoadRestartAndOpenLink()
    {
        var load = controller.GetComponent<ZIRLoadLevel>();
        load.LoadURL("http://link.example/");
        new GameObject("Button").AddComponent<LoadButton>().LoadLevel("Menu");
        Assert.Equal("Menu", Application.loadedLevelName);
        load.LoadLevel("Game");
        load.RestartLevel();
        // Two matches are expected: one from LoadLevel and one from RestartLevel.
        Assert.Equal(2, Count("LoadLevel Game"));
        Assert.Contains("OpenURL http://link.example/", Log);
    }

    [Fact]
    public void ShareSendsHighScoreAndIconFromTheArchive()
    {
        controller.GetComponent<ZIRLoadLevel>().Share();
        Assert.Contains("high score: 42.", Log);
        Assert.Contains("icon.png (69 bytes)", Log);
    }

    // A Taxi obstacle, hit by a player signed in.
    ZIRBlock Block(int removeAfterTouches, string functionName)
    {
        var block = new GameObject("Taxi").AddComponent<ZIRBlock>();
        block.gameObject.AddComponent<Animation>();
        block.touchFunctions = new[] { new TouchFunction { targetTag = "Player", functionName = functionName, functionParameter = "Taxi" } };
        block.removeAfterTouches = removeAfterTouches;
        (block.hitAnimation, block.soundHit) = (new AnimationClip { name = "Hit" }, new AudioClip { name = "Crash" });
        block.deathEffect = new GameObject("Smoke").transform;
        block.gameObject.SendMessage("Start");
        PlayGameServices.signedIn = true;
        return block;
    }

    static void Hit(ZIRBlock block, string tag = "Player") =>
        block.gameObject.SendMessage("OnTriggerEnter", new GameObject("Car") { tag = tag }.AddComponent<Collider>());

    [Fact]
    public void BlockHitSendsFunctionsPlaysAndIsRemovedAfterItsHits()
    {
        var block = Block(2, "ReportAchievement");
        // The first hit has the wrong tag, so the counts of 2 below come from the two Player hits.
        Hit(block, "Untagged");
        Hit(block);
        Assert.True(block.gameObject);
        Hit(block);
        // Destroy takes the object out of the scene list, so Find gives null here, which converts
        // to false.
        Assert.False(GameObject.Find("Taxi"));
        Assert.True(GameObject.Find("Smoke(Clone)"));
        Assert.Equal(2, Count("unlockAchievement ACHIEVEMENT_ID_TAXI"));
        Assert.Equal(2, Count("Animation Play Hit on Taxi"));
        Assert.Equal(2, Count("AudioSource PlayOneShot Crash"));

        // No touch function without a name is sent, and removeAfterTouches 0 never removes.
        var stays = Block(0, "");
        Hit(stays);
        Hit(stays);
        Assert.True(stays.gameObject);
        // The log still holds the constructor's Start, so this also fails if any SendMessage in
        // the test went unanswered.
        Assert.Equal(0, Count("has no receiver"));
    }
}
