/*
 * Each test starts from a save file written just before it, through Game.Start or Game.InGame,
 * then drives the game with text commands (wait, call, enter, exit, click). It checks three
 * things: the text the host reports for those steps, the static PlayerPrefsManager values, and
 * objects found by name. Waits are chosen to fall just before and just after the moment under
 * test, so each pair of calls brackets one timed event. Tests share the engine's static state and
 * the PlayerPrefs.txt file, so each one rebuilds both at its start.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, played through the host.</summary>
public class JobTests
{
    [Fact]
    public void SplashLoadsTheCityAndTheMainMenuAfterThreeSeconds()
    {
        Play play = Game.Start("Splash");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal("Main_Menu", PlayerPrefsManager.EnvPref);
        // 2.9 s falls just before the three-second splash delay and 3.2 s (after the next 0.3)
        // just after, so the scene list changes only in the second step.
        Assert.Contains("scenes: Splash\n", play.Run("wait 2.9"));
        Assert.Contains("scenes: City, Main_Menu\n", play.Run("wait 0.3"));
    }

    [Fact]
    public void SceneLoaderShowsLoadingWhileItLoadsAndModeSelectionHidesIt()
    {
        Play play = Game.Start("City", "Env=Main_Menu");
        // Unloading Main_Menu first leaves City alone, so the later scene lists show only what the
        // loader adds over it.
        play.Do("wait 1", "call SceneLoader UnloadScene Main_Menu");
        // The Loading panel must already be up in the same step as the load call, before any time
        // passes.
        Assert.Contains("scenes: City\nup: Loading\n", play.Run("call SceneLoader LoadScene ModeSelection"));
        Assert.Contains("scenes: City, ModeSelection\nup: \n", play.Run("wait 1"));
    }

    [Fact]
    public void FreeModeSavesTheModeSwapsTheSceneAndShowsAnAd()
    {
        Play play = Game.Start("Splash");
        // 3.1 s passes the splash delay; Main_Menu is then swapped for ModeSelection so that its
        // FreeMode button can be called.
        play.Do("wait 3.1", "call SceneLoader UnloadScene Main_Menu", "call SceneLoader LoadScene ModeSelection", "wait 1");
        string shown = play.Do("call ModeSelection FreeMode", "wait 1");
        Assert.Equal("FreeMode", PlayerPrefsManager.ModePref);
        Assert.Contains("AdMob rewarded video shown", shown);
        Assert.Contains("Google Analytics: screen FreeMode", shown);
        Assert.Contains("scenes: City, FreeMode\n", shown);
    }

    [Fact]
    public void MoreCashAddsTwoHundredAfterHalfASecond()
    {
        Play play = Game.Start("City", "Env=ModeSelection", "Cash=50");
        Assert.Contains("tx \"50\"", play.Run("wait 1"));
        // Cash starts at 50 and is still 50 after 0.3 s but 250 after 0.6 s, so the 200 lands
        // between those waits, at half a second.
        Assert.Contains("tx \"50\"", play.Do("call More MoreCash", "wait 0.3"));
        Assert.Contains("tx \"250\"", play.Run("wait 0.3"));
        Assert.Contains("scenes: City, Character_Selector\n", play.Do("call More back", "wait 1"));
    }

    [Fact]
    public void GameplayStartsTheSavedCharacterAndTheCurrentActivity()
    {
        // The save asks for activity 4 and character 2; free mode is expected to reset the
        // activity to 0 and write that back to the file, while character 2 picks Car2 and Arrow2.
        Game.InGame("FreeMode", "Activity=4", "Character=2");
        GameManager manager = GameManager.instance;
        Assert.Equal(0, PlayerPrefsManager.ActivityPref);
        Assert.Equal("Car2", manager.Player.name);
        Assert.True(manager.Player.activeSelf);
        Assert.Equal("Arrow2", manager.Arrow.name);
        Assert.Same(manager.Player.transform, manager.PlayerCamera.playerCar);
        Assert.True(Game.Find("Activity0").activeSelf);
        Assert.False(manager.GetComponent<MyTimer>().enabled);
        Assert.False(SceneLoader.instance.Loading.activeSelf);
        Assert.True(SceneLoader.instance.Scene.activeSelf);
        Assert.Contains("Activity=0", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void AnActivityInitsAfterItsDelayAndAwardsItsCash()
    {
        Play play = Game.InGame("GamePlay", "Activity=2");
        Activity activity = Game.Find("Activity2").GetComponent<Activity>();
        int completed = 0, failed = 0;
        activity.OnComplete.AddListener(() => completed++);
        activity.OnFailed.AddListener(() => failed++);
        Assert.True(Game.Find("Pickup2").activeSelf);
        // With a 0.5 s delay the complete event has not fired at 0.4 s but has by 0.6 s; 120 is
        // checked as the whole cash after it, from a save with no cash line.
        play.Do("call Activity2 ActivityComplete 0.5", "wait 0.4");
        Assert.Equal(0, completed);
        play.Do("wait 0.2", "call Activity2 ActivityFailed");
        Assert.Equal(120, PlayerPrefsManager.CashPref);
        Assert.Equal((1, 1), (completed, failed));
    }

    [Fact]
    public void AFullParkingGaugePlaysThePickup()
    {
        Play play = Game.InGame();
        // The gauge reads 0.40 after one second in the zone. The panel is expected between 2.3 s
        // and 2.6 s, where a steady 0.4 per second reaches 1 at 2.5 s.
        Assert.Contains("ParkingSlider 0.40", play.Do("enter Pickup0", "wait 1"));
        Assert.DoesNotContain("pnl", play.Run("wait 1.3"));
        Assert.Contains("up: Scene, pnl", play.Run("wait 0.3"));
        play.Do("call GameManager OK", "enter Drop0", "wait 3");
        // Once the drop has played, the gauge is no longer reported at all.
        Assert.DoesNotContain("ParkingSlider", play.Run("wait 0.2"));
    }

    [Fact]
    public void TheDialogueTypesOutAndOkHandsBackTheControls()
    {
        Play play = Game.InGame();
        play.Do("enter Pickup0", "wait 3");
        // Controls are hidden (alpha 0) while the dialogue is up, and OK brings them back to 1.
        Assert.Equal(0, Game.Find("Controls").GetComponent<CanvasGroup>().alpha);
        // The passenger's line is typed out over the following second.
        Assert.Contains("TX \"Passenger0 wants to go to Stop0\"", play.Run("wait 1"));
        Assert.Contains("up: Scene, Controls\n", play.Run("call GameManager OK"));
        Assert.Equal(1, Game.Find("Controls").GetComponent<CanvasGroup>().alpha);
        Assert.False(GameManager.instance.Player.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void ThePassengerSitsInTheCarFromPickupToDrop()
    {
        Play play = Game.InGame("GamePlay", "Character=1");
        play.Do("enter Pickup0", "wait 3");
        GameObject civilian = Game.Find("Civilian0");
        Assert.True(civilian.activeInHierarchy);
        // Character 1 seats the passenger at Seat1, and the car is held kinematic while the
        // passenger boards.
        Assert.Same(Game.Find("Seat1").transform, civilian.transform.parent);
        Assert.True(GameManager.instance.Player.GetComponent<Rigidbody>().isKinematic);
        play.Do("call GameManager OK", "enter Drop0", "wait 3");
        Assert.False(civilian.activeSelf);
    }

    [Fact]
    public void CompletingAnActivityShowsTheWinAndUnlocksTheNext()
    {
        Play play = Game.InGame();
        // One round of activity 0 is expected to award 200 and unlock activity 1.
        // ActivityComplete2 then adds another 200 and moves to activity 1 in place, without a
        // scene load.
        string shown = play.Round();
        Assert.Contains("winpanal", shown);
        Assert.Contains("CashText \"200\"", shown);
        Assert.Contains("AdMob rewarded video shown", shown);
        Assert.Equal(200, PlayerPrefsManager.CashPref);
        Assert.Equal(1, PlayerPrefsManager.UnlockedActivityPref);
        Assert.Contains("CashText \"400\"", play.Run("call GameManager ActivityComplete2"));
        Assert.Equal(400, PlayerPrefsManager.CashPref);
        Assert.True(Game.Find("Activity1").activeSelf);
        Assert.False(Game.Find("Activity0").activeSelf);
    }

    [Fact]
    public void TheTimerRunsOutAndFailsTheActivity()
    {
        Play play = Game.InGame("GamePlay", "Activity=1");
        // Activity 1's timer starts at 0:30; cutting it to 2 s and waiting 2.1 s runs it out,
        // showing 0:0 in red and then GameOver.
        Assert.Contains("timerText \"0:30\"", play.Run("wait 0.1"));
        play.Run("call GameManager SetTaskTime 2");
        string shown = play.Run("wait 2.1");
        Assert.Contains("timerText \"0:0\" red", shown);
        Assert.Contains("GameOver", shown);
    }

    [Fact]
    public void PauseStopsGameTimeUntilResume()
    {
        Play play = Game.InGame();
        Assert.Contains("PausePana", play.Run("call GameManager PausePanalSetting"));
        Assert.Equal(0, Time.timeScale);
        string timer = Game.Find("timerText").GetComponent<TextMeshProUGUI>().text;
        // With timeScale at 0 the timer text must not change over these two seconds.
        play.Run("wait 2");
        Assert.Equal(timer, Game.Find("timerText").GetComponent<TextMeshProUGUI>().text);
        Assert.DoesNotContain("PausePana", play.Run("call GameManager Resume"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("option", play.Run("call GameManager _option"));
        Assert.DoesNotContain("option", play.Run("call GameManager gameback"));
    }

    [Theory]
    [InlineData("Restart", "Loading", "City, GamePlay")]
    [InlineData("MainMenu", "Loading", "City, Main_Menu")]
    [InlineData("GetNextScene", "Loading", "City, GamePlay")]
    [InlineData("GameStart", "loading", "Character_Selector")]
    [InlineData("CareerMode", "loading", "GamePlay")]
    [InlineData("FreeMode", "loading", "FreeMode")]
    public void LeavingAGameLoadsTheNextScene(string button, string loading, string scenes)
    {
        Play play = Game.InGame();
        // The first three buttons show the Loading panel and keep City under the new scene. The
        // last three show loading and end with the new scene alone in the list.
        Assert.Matches("up: .*" + loading, play.Run("call GameManager " + button));
        Assert.Contains("scenes: " + scenes + "\n", play.Run("wait 1"));
    }

    [Fact]
    public void TheArrowPointsAtItsTargetAndKeepsItsWayWithoutOne()
    {
        Play play = Game.InGame();
        // Pickup3 stands at (30, 0, 50), as placing the player there shows below, so the expected
        // forward is that vector over its length: 30² + 50² = 3400.
        play.Run("call GameManager SetArrowTarget Pickup3");
        Vector3 forward = GameManager.instance.Arrow.transform.forward;
        Assert.Equal(30 / System.Math.Sqrt(3400), forward.x, 3);
        Assert.Equal(50 / System.Math.Sqrt(3400), forward.z, 3);
        // Without a target, moving the pickup must leave the arrow's heading as it was.
        GameManager.instance.Arrow.Target = null;
        Game.Find("Pickup3").transform.position = new Vector3(-10, 0, 0);
        play.Run("wait 0.1");
        Assert.Equal(forward, GameManager.instance.Arrow.transform.forward);
    }

    [Fact]
    public void ThePlayerIsPlacedAndTheGaugeReset()
    {
        Play play = Game.InGame();
        play.Run("call GameManager SetPlayerPositionAndRotation Pickup3");
        Assert.Equal(new Vector3(30, 0, 50), GameManager.instance.Player.transform.position);
        // Leaving the zone after one second keeps 0.40; the reset call then sets the gauge to 0.
        Assert.Contains("ParkingSlider 0.40", play.Do("enter Pickup0", "wait 1", "exit Pickup0"));
        Assert.Contains("ParkingSlider 0.00", play.Run("call GameManager ResetParkingSlider"));
    }

    [Fact]
    public void TypewriterNameAndTheKeptCity()
    {
        Play play = Game.InGame();
        // texttobe joins the name, "wants to go" and the place with no spaces between them.
        Assert.Contains("TypeWritter \"Aliwants to goAirport\"", play.Do("call TypeWritter texttobe Ali Airport", "wait 1.3"));
        Assert.Contains("NameTag", play.Run("call Name Exe Ali Airport"));
        // After GameStart loads Character_Selector alone, the Environment object is still expected
        // to be active in the hierarchy.
        play.Do("call GameManager GameStart", "wait 1");
        Assert.True(Game.Find("Environment").activeInHierarchy);
    }

    [Fact]
    public void AdmobShowsItsInterstitialAndFallsBackWhenNoneIsLoaded()
    {
        Play play = Game.Start("Test", "POP=1");
        play.Run("wait 1.1");
        // The first click shows an AdMob interstitial and requests the next one. After 1.1 s a
        // click shows the reloaded one; the immediate third click finds none loaded and falls back
        // to Audience Network.
        Assert.Matches("AdMob interstitial shown\n(.*\n)*AdMob interstitial requested", play.Run("click Show_Ads"));
        play.Do("wait 1.1", "click Show_Ads");
        Assert.Contains("Audience Network interstitial shown", play.Run("click Show_Ads"));
    }

    [Fact]
    public void ChartboostShowsOnlyACachedInterstitial()
    {
        Play play = Game.Start("Test");
        // Only after caching and a 1.1 s wait is the Chartboost interstitial expected to show.
        Assert.Contains("Chartboost interstitial shown", play.Do("call Ads cacheChartboost", "wait 1.1", "call Ads showInterstitial"));
    }

    [Theory]
    [InlineData("Show_Ads", "AdMob interstitial shown")]
    [InlineData("Show_Rewarded_Ads", "AdMob rewarded video shown")]
    [InlineData("UnityRV", "Unity Ads rewardedVideo requested")]
    [InlineData("GA/Amazon", "Amazon interstitial requested\nGoogle Analytics: screen Test")]
    [InlineData("Open Rating Pannel", "Opening market://details?id=")]
    [InlineData("Pannel Banner + Applovin + Top FB Banner", "AdMob MediumRectangle banner at (10, 147) shown\nAudience Network banner at TOP shown")]
    [InlineData("Top Banner + FB Init + Bottom FB Banner", "AdMob SmartBanner banner at TopRight shown\nAudience Network banner at BOTTOM shown")]
    [InlineData("Load FB Native Scene", "scenes: NativeAdScene\n")]
    public void EachAdTestButtonMakesItsCalls(string label, string shown)
    {
        Play play = Game.Start("Test");
        // Each click comes 1.1 s after start, the same wait that lets the first interstitial show
        // in the AdMob test.
        Assert.Contains(shown, play.Do("wait 1.1", "click " + label));
    }

    [Fact]
    public void CashAndTheUnlockedActivitySurviveARestart()
    {
        Play play = Game.InGame();
        play.Round();
        // Quitting and restarting from the file on disk checks that cash and the unlock were
        // saved, not just held in memory.
        play.Quit();
        Game.Start("City", File.ReadAllLines("PlayerPrefs.txt"));
        Assert.Equal(200, PlayerPrefsManager.CashPref);
        Assert.Equal(1, PlayerPrefsManager.UnlockedActivityPref);
    }
}
