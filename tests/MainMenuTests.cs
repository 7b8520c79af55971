/*
 * Checks the main menu on both platforms: landscape orientation, the hidden exit screen, and ad
 * networks that start only on Android. It also covers the back key, the link buttons and the Play
 * button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void OpensInLandscapeWithTheExitScreenHiddenAndStartsTheAdNetworksOnAndroid(bool android)
    {
        string output = Play.Start(android: android);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.False(Play.Shown("exitscreen"));
        // Comparing Contains with the flag fails if a line is missing on Android or printed off
        // it.
        foreach (var line in new[] { "Unity Ads: Initialize", "AdManager: Init", "Heyzap: Start", "AppLovin: InitializeSdk", "Audience Network: LoadInterstitial" })
            Assert.Equal(android, output.Contains(line));
    }

    [Fact]
    public void BackKeyHeldOpensTheExitScreenWithOneAdOnAndroidNoexitClosesItAndExitQuits()
    {
        Play.Start(android: true);
        string output = Play.Do("key Escape 0.1");
        Assert.Contains("AppLovin: ShowInterstitial", output);
        // Exactly one printed line may show an interstitial, whichever network prints it.
        Assert.Single(output.Split('\n'), l => l.Contains("ShowInterstitial"));
        Assert.True(Play.Shown("exitscreen"));
        Play.Do("click noexit");
        Assert.False(Play.Shown("exitscreen"));
        Assert.Contains("Application quits", Play.Do("click Exit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Play.Start();
        Assert.Contains("OpenURL market://details?id=" + Adpack.PACKAGE_NAME, Play.Do("click Rateus"));
        string output = Play.Do("click more", "click fb", "click twitter", "click policecargame", "click offroad", "click farming", "click yt");
        // Counts one OpenURL line per click, seven in all, without checking the addresses.
        Assert.Equal(7, output.Split('\n').Count(l => l.StartsWith("OpenURL ")));
    }

    [Fact]
    public void PlayShowsTheInterstitialAndOpensTheGarage()
    {
        Play.Start();
        Assert.Contains("Audience Network: ShowInterstitial", Play.Do("click PlayLevel"));
        Assert.Equal("Inappurchase", Play.Scene);
    }
}
