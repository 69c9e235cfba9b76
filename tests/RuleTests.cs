/*
 * Each case starts a fresh game and checks one rule or boundary that the jobs depend on. The rules
 * cover mode choice, camera framing per character and mode, activity unlocks and wrapping, timer
 * format and failure, gauge draining, banner placement and hiding, and the rewarded-video
 * fallback. Edge values such as activity 9 and 8, times under ten seconds, and a second hide are
 * picked so that each branch is taken at least once.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void CareerModeSavesTheModeAndOpensLevelSelection()
    {
        Play play = Game.Start("City", "Env=ModeSelection");
        string shown = play.Do("wait 1", "call ModeSelection CareerMode", "wait 1");
        Assert.Equal("GamePlay", PlayerPrefsManager.ModePref);
        Assert.Contains("Google Analytics: screen CareerMode", shown);
        Assert.Contains("scenes: City, LevelSelection\n", shown);
    }

    [Theory]
    [InlineData(0, "FreeMode", 5, 1.1, 34)]
    [InlineData(0, "GamePlay", 6, 3.54, 60)]
    [InlineData(3, "FreeMode", 7.37, 2, 60)]
    [InlineData(3, "GamePlay", 12.36, 2, 60)]
    [InlineData(1, "GamePlay", 6, 2, 60)]
    public void TheCameraFramesEachCharacterByMode(int character, string mode, float distance, float height, float fieldOfView)
    {
        Game.InGame(mode, "Character=" + character);
        RCC_Camera camera = GameManager.instance.PlayerCamera;
        Assert.Equal((distance, height, fieldOfView), (camera.distance, camera.height, camera.targetFieldOfView));
    }

    /// <summary>
    /// The unlock rises only when the completed activity is the newest unlocked one: 0 with 0
    /// unlocked gives 1, 0 with 3 unlocked stays 3, and 9 with 9 stays 9.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 1)]
    [InlineData(0, 3, 3)]
    [InlineData(9, 9, 9)]
    public void OnlyTheNewestActivityUnlocksTheNextUpToNine(int activity, int unlocked, int expected)
    {
        Play play = Game.InGame("GamePlay", "Activity=" + activity, "UnlockedActivity=" + unlocked);
        play.Run("call GameManager ActivityComplete");
        Assert.Equal(expected, PlayerPrefsManager.UnlockedActivityPref);
    }

    /// <summary>
    /// In place, ActivityComplete2 moves 3 to 4 and wraps 8 to 0; on reload, GetNextScene moves 4
    /// to 5 but keeps 9.
    /// </summary>
    [Theory]
    [InlineData("ActivityComplete2", 3, 4)]
    [InlineData("ActivityComplete2", 8, 0)]
    [InlineData("GetNextScene", 4, 5)]
    [InlineData("GetNextScene", 9, 9)]
    public void TheNextActivityWrapsInPlaceAndStopsAtNineOnReload(string button, int activity, int next)
    {
        Play play = Game.InGame("GamePlay", "Activity=" + activity);
        play.Do("call GameManager " + button, "wait 1.2");
        Assert.Equal(next, PlayerPrefsManager.ActivityPref);
        Assert.True(Game.Find("Pickup" + next).activeInHierarchy);
    }

    [Fact]
    public void TheTimerShowsMinutesAndSecondsTurnsRedAndFailsOnce()
    {
        Play play = Game.InGame();
        // 66 s shows 1:6 with seconds unpadded and not red; 9.5 s shows 0:9 in red.
        Assert.Contains("timerText \"1:6\" |", play.Run("call GameManager SetTaskTime 66"));
        Assert.Contains("timerText \"0:9\" red", play.Run("call GameManager SetTaskTime 9.5"));
        string shown = play.Run("wait 12");
        // Over the 12 s after time runs out, exactly one ad shows, so the failure fires once.
        Assert.Single(Regex.Matches(shown, " shown"));
        Assert.Contains("GameOver", shown);
    }

    [Fact]
    public void TheGaugeDrainsOnExitAndPlaysItsTriggerOnce()
    {
        Play play = Game.InGame();
        play.Do("enter Pickup0", "wait 1", "exit Pickup0");
        // Draining from 0.40 to 0.20 in 0.5 s after leaving means 0.4 per second out, and a
        // further second empties it.
        Assert.Contains("ParkingSlider 0.20", play.Run("wait 0.5"));
        Assert.DoesNotContain("ParkingSlider", play.Run("wait 1"));
        string shown = play.Do("enter Pickup0", "wait 3", "call GameManager OK", "enter Drop0", "wait 6");
        // A full pickup and drop play the speaker twice, once for each trigger.
        Assert.Equal(2, Regex.Matches(shown, "speaker").Count);
    }

    [Theory]
    [InlineData("BannerTL", "AdMob MediumRectangle banner at TopLeft shown")]
    [InlineData("BannerTR", "AdMob SmartBanner banner at TopRight shown")]
    [InlineData("BannerTC", "AdMob SmartBanner banner at Top shown")]
    [InlineData("BannerBL", "AdMob MediumRectangle banner at (10, 147) shown")]
    [InlineData("BannerBR", "AdMob SmartBanner banner at BottomRight shown")]
    [InlineData("BannerBC", "AdMob SmartBanner banner at Bottom shown")]
    public void BannersShowAtTheirPlaces(string banner, string shown)
    {
        Play play = Game.Start("Test", "banner=1");
        Assert.Contains(shown, play.Run("call Ads " + banner));
        // A shown banner sets PAK to 1 in the prefs; a hide clears it to 0.
        Assert.Equal(1, PlayerPrefs.GetInt("PAK"));
    }

    [Fact]
    public void ANewBannerHidesTheLastAndHideeHidesOnce()
    {
        Play play = Game.Start("Test");
        play.Run("call Ads BannerTR");
        Assert.Matches("TopRight hidden\n[\\s\\S]*Bottom shown", play.Run("call Ads BannerBC"));
        Assert.Contains("Bottom hidden", play.Run("call Ads Hidee"));
        Assert.Equal(0, PlayerPrefs.GetInt("PAK"));
        // The second Hidee finds nothing shown, so nothing is hidden.
        Assert.DoesNotContain("hidden", play.Run("call Ads Hidee"));
        Assert.Contains("SmartBanner banner at Top shown", play.Run("call Ads BannerTC"));
    }

    [Fact]
    public void TheRewardedVideoFallsBackToTheInterstitial()
    {
        Play play = Game.Start("Test");
        // The first click shows a rewarded video and requests another; the immediate second click
        // has none and shows the interstitial instead.
        Assert.Matches("rewarded video shown\n[\\s\\S]*rewarded video requested", play.Do("wait 1.1", "click Show_Rewarded_Ads"));
        Assert.Contains("AdMob interstitial shown", play.Run("click Show_Rewarded_Ads"));
    }
}
