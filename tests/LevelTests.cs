/*
 * Drives the game through Play from the main menu into numbered levels, checking each stage by
 * which objects are active, by Time.timeScale and the truck's Rigidbody constraints, and by what
 * the commands print. Level brings a test to a level's frozen start screen. Step and Succeed are
 * the checkpoint and parking sequences, reused once the truck or robot is under control. Play.Do
 * clears the captured output on every call, so each Contains check sees only the commands of that
 * one call.
 */
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>From the main menu through the garage and the level select into the level, past its start screen.</summary>
    static void Level(string arguments, bool android = false)
    {
        // The PlayerPrefs file starts with a TotalScore of 900; the L1 test expects it to read 0
        // once the level is completed.
        Play.Start("TotalScore=900", android);
        // The two clicks differ only in case, and Find compares names exactly, so they press two
        // different objects: the first opens the garage scene and the second its level select.
        Play.Do("click PlayLevel", "click playlevel", "level " + arguments, "wait 2");
        Assert.True(Play.On("start"));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// Reads FreezeAll while a start or rating screen holds the truck, and None once control is
    /// handed over.
    /// </summary>
    static RigidbodyConstraints Truck => Play.Find("Playercar[0]").GetComponent<Rigidbody>().constraints;
    static Vector3 Facing => Play.Find("lookAt").transform.forward;
    /// <summary>
    /// Runs from lookAt to the named object; the tests divide its x by its length to compare with
    /// Facing.x.
    /// </summary>
    static Vector3 Toward(string name) => Play.Find(name).transform.position - Play.Find("lookAt").transform.position;

    /// <summary>Touches the checkpoint, waits for the deal screen, and hands control to the truck.</summary>
    static void Step(string tag)
    {
        // The wait gives the deal screen time to appear; it then holds time at 0 until dealok is
        // clicked.
        Play.Do("touch " + tag, "wait 1");
        Assert.True(Play.On("dealdone"));
        Assert.Equal(0, Time.timeScale);
        Play.Do("click dealok");
        Assert.True(Play.On("Playercar[0]") && Play.On("cam1[0]"));
    }

    /// <summary>Parks the truck in the bay and returns what the success screen's wait printed.</summary>
    static string Succeed()
    {
        // The inner camera switches on at once, but the success screen only comes up during the
        // three-second wait, so that wait's output carries any ad call.
        Play.Do("touch Parking");
        Assert.True(Play.On("Playercar[0].innercam"));
        Assert.False(Play.On("success"));
        string output = Play.Do("wait 3");
        Assert.True(Play.On("success"));
        Assert.Equal(0, Time.timeScale);
        return output;
    }

    [Fact]
    public void L1FromTheStartScreenToSuccessOnAndroid()
    {
        Level("L1", android: true);
        // The truck dummy starts on the first location point.
        Assert.Equal(Play.Find("locations[0]").transform.position, Play.Find("truckdummy[0]").transform.position);
        Assert.True(Play.On("joysticks[0]") && Play.On("playersrobo[0]") && Play.On("cam2[0]"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Truck);
        Assert.Contains("Chartboost: showInterstitial", Play.Do("click startok"));
        // Comparing a tuple checks that time runs again and the truck is freed in a single
        // assertion.
        Assert.Equal((1f, RigidbodyConstraints.None), (Time.timeScale, Truck));
        Step("Park1");
        Assert.True(Play.Find("popuptext[0]").GetComponent<Text>().enabled);
        Assert.False(Play.On("playersrobo[0]"));
        Assert.Contains("Unity Ads: Show", Succeed());
        Assert.True(MadLevelProfile.IsCompleted("Level 1"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
        Play.Do("click nextLevel");
        Assert.Equal("Madlevel", Play.Scene);
    }

    [Fact]
    public void L3RunsItsTruckCheckpointAndSecondRobotStage()
    {
        Level("L3");
        Play.Do("click startok");
        // Only the x of the normalized direction is checked, to 3 places: for Toward of (3, 0, 4)
        // the ratio is 3 / 5 = 0.6, so Facing.x must round to 0.600.
        Assert.Equal(Toward("enemy[3]").x / Toward("enemy[3]").magnitude, Facing.x, 3);
        Step("Park1");
        // Parking at the first bay swaps the truck for a robot stage.
        Play.Do("touch Parking1");
        Assert.False(Play.On("Playercar[0]"));
        Assert.True(Play.On("playersrobo[3]") && Play.On("playerdummy[0]"));
        Step("Park2");
        Assert.True(Play.On("Playercar[0].robodummy[0]") && Play.On("parking_objects[2]"));
        Assert.Equal(Toward("enemy[2]").x / Toward("enemy[2]").magnitude, Facing.x, 3);
        Succeed();
    }

    [Fact]
    public void L6StartsDrivingAndRunsTwoRobotStages()
    {
        Level("L6");
        // L6 shows the car and its rcc behaviour before startok, and touching Parking1 then starts
        // the first robot stage.
        Assert.True(Play.On("Playercar[0]") && Play.On("parking_objects[4]") && Play.Shown("rcc"));
        Play.Do("click startok", "touch Parking1");
        Assert.True(Play.On("playersrobo[8]"));
        Step("Park1");
        Assert.Equal(Toward("enemy[5]").x / Toward("enemy[5]").magnitude, Facing.x, 3);
        Play.Do("touch Parking1");
        Assert.True(Play.On("playersrobo[9]"));
        Step("Park2");
        Assert.Equal(Toward("enemy[1]").x / Toward("enemy[1]").magnitude, Facing.x, 3);
        Succeed();
    }

    [Fact]
    public void L4SwitchesToTheSecondRobotSetAndAsksForARating()
    {
        Level("L4");
        // Two seconds after startok the rating popup freezes time and the truck again.
        Play.Do("click startok", "wait 2");
        Assert.True(Play.On("rateus"));
        Assert.Equal((0f, RigidbodyConstraints.FreezeAll), (Time.timeScale, Truck));
        Play.Do("click later");
        Assert.Equal((1f, RigidbodyConstraints.None), (Time.timeScale, Truck));
        Assert.False(Play.On("rateus"));
        // Park1 is touched directly without Step, so no deal screen is checked here; it switches
        // the robot set from 4 to 5.
        Play.Do("touch Park1");
        Assert.True(Play.On("playersrobo[5]") && Play.On("cam2[5]"));
        Assert.False(Play.On("playersrobo[4]"));
        Step("Park2");
        Assert.True(Play.On("parking_objects[1]"));
    }

    [Fact]
    public void CargameOpensTheStoreAndResumes()
    {
        Level("L4");
        Play.Do("click startok", "wait 2");
        // Leaving through cargame also resumes time and closes the popup, with no click on later.
        Assert.Contains("OpenURL market://details?id=" + Adpack.PACKAGE_NAME, Play.Do("click cargame"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.On("rateus"));
    }

    [Fact]
    public void TheCountdownRunsOutIntoTheFailScreen()
    {
        Level("L2");
        Play.Do("click startok", "wait 100");
        // The timer label is compared as exact text, including its leading space.
        Assert.Equal(" 298", Play.Find("timeleft").GetComponent<Text>().text);
        // The fail sound plays within this wait, but the fail screen appears only two seconds
        // later.
        Assert.Contains("PlayOneShot failsnd", Play.Do("wait 300"));
        Assert.False(Play.On("failed"));
        Play.Do("wait 2");
        Assert.True(Play.On("failed"));
        Assert.Equal(0, Time.timeScale);
        // Skip hides the fail screen and skipno brings it back.
        Play.Do("click skip");
        Assert.False(Play.On("failed"));
        Play.Do("click skipno");
        Assert.True(Play.On("failed"));
    }

    [Fact]
    public void PauseFreezesTimeUntilResume()
    {
        Level("L1", android: true);
        Play.Do("click startok");
        Assert.Contains("Heyzap: ShowInterstitial", Play.Do("click paused"));
        Assert.True(Play.On("pause"));
        Assert.Equal(0, Time.timeScale);
        Play.Do("click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.On("pause"));
        // Escape opens the pause screen just as the pause button does.
        Play.Do("key Escape");
        Assert.True(Play.On("pause"));
    }

    [Fact]
    public void RestartReloadsTheLevelAndMainMenuLeavesIt()
    {
        Level("L2");
        var before = Play.Find("parking");
        Play.Do("click Resrat");
        // The old object reference differs after Resrat, which shows the scene was reloaded rather
        // than reset in place.
        Assert.NotSame(before, Play.Find("parking"));
        Assert.Equal(("Level", "L2", 1f), (Play.Scene, MadLevel.arguments, Time.timeScale));
        Assert.Contains("AdManager: HideBanner", Play.Do("click MainMenu"));
        Assert.Equal("MainMenu", Play.Scene);
    }
}
