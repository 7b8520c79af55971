/*
 * Drives the garage scene through host commands from saved preferences, checking its pages,
 * purchases, video rewards and exits. Each test starts from preference text in PlayerPrefs'
 * key=value form and clicks PlayLevel to reach the garage. It then asserts on the named objects'
 * on, shown and text states and on the printed output.
 */
using MadLevelManager;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// The prefs text uses the key=value form that PlayerPrefs.txt holds, such as "TotalScore=2500"
    /// or "car1=1".
    /// </summary>
    static void Garage(string prefs)
    {
        Play.Start(prefs);
        Play.Do("click PlayLevel");
    }

    static string Text(string name) => Play.Find(name).GetComponent<Text>().text;

    [Fact]
    public void OpensWithTheSavedScoreAndTheFreeVehicleAndEasesTheCameraTowardPos1()
    {
        Garage("TotalScore=2500");
        Assert.Equal("2500", Text("score"));
        Assert.Equal("FREE", Text("carprice"));
        Assert.True(Play.On("bikes[0]"));
        Assert.False(Play.On("bikes[1]") || Play.On("buy"));
        var cam = Play.Find("cam").transform;
        float before = Vector3.Distance(cam.position, Play.Find("pos1").transform.position);
        // wait 1 runs 50 frames of 0.02 s, so the camera must have eased closer to pos1 within one
        // second.
        Play.Do("wait 1");
        Assert.True(Vector3.Distance(cam.position, Play.Find("pos1").transform.position) < before);
    }

    [Fact]
    public void BrowsingStopsAtBothEnds()
    {
        Garage("");
        Play.Do("click nextteam");
        Assert.True(Play.On("bikes[1]") && Play.On("buy"));
        Assert.False(Play.On("bikes[0]") || Play.On("play"));
        // The price text is compared exactly as the garage writes it, comma included.
        Assert.Equal("15,00", Text("carprice"));
        Play.Do("click nextteam");
        Assert.True(Play.On("bikes[1]"));
        // The first back returns to vehicle 0 and the second must leave it there, just as the
        // second next stayed on vehicle 1.
        Play.Do("click backteam", "click backteam");
        Assert.True(Play.On("bikes[0]") && Play.On("play"));
        Assert.False(Play.On("bikes[1]"));
    }

    [Fact]
    public void AnOwnedVehicleShowsPlay()
    {
        // car1=1 marks vehicle 1 as owned, so the garage offers play instead of buy and hides the
        // prices.
        Garage("car1=1");
        Play.Do("click nextteam");
        Assert.True(Play.On("play"));
        Assert.False(Play.On("buy") || Play.On("prices"));
    }

    [Fact]
    public void BuyingWithScoreSavesTheVehicleAndTheRest()
    {
        Garage("TotalScore=2500");
        Play.Do("click nextteam", "click bikeselect");
        Assert.True(Play.Shown("buycar"));
        Play.Do("click DNTBUYCAR");
        Assert.False(Play.Shown("buycar"));
        Play.Do("click bikeselect", "click BUYCAR");
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        // The vehicle costs 2000: 2500 leaves 500 here, and the next test's 1999 is one short.
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("500", Text("score"));
        Assert.True(Play.On("play") && Play.Shown("maincanvas"));
    }

    [Fact]
    public void TooLittleScoreOrTheFlyingCarOpenTheNotEnoughScreen()
    {
        Garage("TotalScore=1999");
        Play.Do("click nextteam", "click bikeselect");
        Assert.True(Play.Shown("notEnoughscr"));
        Assert.False(Play.Shown("buycar") || Play.Shown("maincanvas"));
        Play.Do("click OK");
        Assert.False(Play.Shown("notEnoughscr"));
        // The flying car's button opens the same not-enough screen.
        Play.Do("click buyflycar");
        Assert.True(Play.Shown("notEnoughscr"));
    }

    [Theory]
    [InlineData(ShowResult.Finished, 1)]
    [InlineData(ShowResult.Skipped, 0)]
    public void OnlyAFinishedVideoUnlocksTheVehicle(ShowResult result, int owned)
    {
        Garage("TotalScore=300");
        // Advertisement.result is static, so the finally resets it; otherwise a failing assertion
        // would leave Skipped set for later tests.
        Advertisement.result = result;
        try
        {
            Assert.Contains("Unity Ads: Show rewardedVideo", Play.Do("click nextteam", "click watchVideo"));
        }
        finally
        {
            Advertisement.result = ShowResult.Finished;
        }
        Assert.Equal(owned, PlayerPrefs.GetInt("car1"));
        // The score stays at 300 either way, because a video never spends score.
        Assert.Equal(300, PlayerPrefs.GetInt("TotalScore"));
        Assert.True(Play.On("play") && Play.Shown("maincanvas"));
    }

    [Fact]
    public void PlaylevelOpensTheLevelSelectWhichChoosesALevelOrGoesBack()
    {
        Garage("Level 2 completed=1");
        string output = Play.Do("click playlevel");
        Assert.Contains("AdManager: ShowInterstitial", output);
        Assert.Contains("Level 2 [L2] completed", output);
        // The newline right after L10 shows that level 10 is printed without "completed".
        Assert.Contains("Level 10 [L10]\n", output);
        Assert.Equal("Madlevel", Play.Scene);
        // L11 matches none of L1 to L10, so nothing loads and the screen stays open.
        Assert.Contains("No level has the arguments L11", Play.Do("level L11"));
        // Escape is held for one frame, in which MadLevelSelect.Update asks for index 0; the extra
        // frame for the pending scene then lands on MainMenu.
        Play.Do("key Escape");
        Assert.Equal("MainMenu", Play.Scene);
        // Returns through the garage to the level select; choosing L3 loads Level, which is index
        // 3 in the build list.
        Play.Do("click PlayLevel", "click playlevel", "level L3");
        Assert.Equal(("L3", "Level 3", 3), (MadLevel.arguments, MadLevel.currentLevelName, Engine.loaded));
    }
}
