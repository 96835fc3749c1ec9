/*
 * Drives the challenge screen through Host text commands and checks labels, buttons and progress
 * bars found by name. Tapping fast wins a boss fight and waiting loses it; either way the entry
 * then shows a cooldown bar and label until the cooldown runs out. The cooldown also survives a
 * restart, where the saved sysString time decides how much of it has already passed.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ChallengeAndRotationTests
{
    /// <summary>
    /// Starting with 20 melons leaves 10 once SeedBoss has taken its cost, which the tests read as
    /// "10 Melons!". A prefs path makes the game read and write that file.
    /// </summary>
    static Host StartSeedBoss(string prefsPath = null)
    {
        Host host = Game.Start(prefsPath);
        host.Run("addmelons 20");
        host.Run("press ChallengeIcon");
        host.Run("press SeedBoss");
        return host;
    }

    /// <summary>
    /// The cooldown bar sits inside the SeedBoss entry and is null once the cooldown is over, since
    /// GetComponentInChildren returns null when nothing is found.
    /// </summary>
    static dfProgressBar Cooldown()
    {
        return GameObject.Find("SeedBoss").GetComponentInChildren<dfProgressBar>();
    }

    [Fact]
    public void TappingFastBeatsTheBossForItsRewardThenTheEntryCoolsDown()
    {
        Host host = StartSeedBoss();
        Assert.False(Game.Get<dfPanel>("ChallengePanel").IsVisible);
        Assert.Equal("10 Melons!", Game.Text("ClickerLabel"));
        Assert.False(Game.Get<dfButton>("ShopButton").IsEnabled);
        Assert.False(Game.Get<dfButton>("ChallengeIcon").IsEnabled);
        Assert.Equal(49.9f, Game.Get<dfProgressBar>("ChallengeProgressBar").Value, 3);

        host.Run("tap 60");
        Assert.Null(GameObject.Find("ChallengeProgressBar"));
        Assert.NotNull(GameObject.Find("WonLabel(Clone)"));
        Assert.Equal("+100", Game.Text("CombatText(Clone)"));
        Assert.True(Game.Get<dfButton>("ShopButton").IsEnabled);
        Assert.True(Game.Get<dfButton>("ChallengeIcon").IsEnabled);
        Assert.Equal(10, Cooldown().MaxValue);
        Assert.Equal("0 : 10", Game.Text("SeedBoss", "CooldownLabel"));
        Assert.False(Game.Get<dfButton>("SeedBoss").IsEnabled);

        // Eleven seconds outlast the 10-second cooldown of a win.
        host.Run("wait 11");
        Assert.Null(Cooldown());
        Assert.True(Game.Get<dfButton>("SeedBoss").IsEnabled);
    }

    [Fact]
    public void TheBossDrainsTheBarAndALossCoolsDownHalfAsLong()
    {
        Host host = StartSeedBoss();
        // With no taps, 9 seconds are enough to lose. The 10 melons stay as they were, and the
        // cooldown is 5 seconds, half of a win's 10.
        host.Run("wait 9");
        Assert.Null(GameObject.Find("ChallengeProgressBar"));
        Assert.NotNull(GameObject.Find("LostLabel(Clone)"));
        Assert.Equal("10 Melons!", Game.Text("ClickerLabel"));
        Assert.True(Game.Get<dfButton>("ShopButton").IsEnabled);
        Assert.Equal(5, Cooldown().MaxValue);
        Assert.Equal("0 : 5", Game.Text("SeedBoss", "CooldownLabel"));
    }

    [Fact]
    public void ACooldownComesBackAfterARestartLessTheTimeAway()
    {
        string file = Path.GetTempFileName();
        Host lost = StartSeedBoss(file);
        lost.Run("wait 9");
        lost.Quit();
        PlayerPrefs.Load(file);
        // Replacing sysString after the quit makes the restart see exactly 2 seconds away,
        // whatever time the quit itself wrote.
        PlayerPrefs.SetString("sysString", System.DateTime.Now.AddSeconds(-2).ToBinary().ToString());
        PlayerPrefs.Save();

        Host host = Game.Start(file);
        host.Run("wait 1.1");
        Assert.Equal("0 : 2", Game.Text("SeedBoss", "CooldownLabel"));
        Assert.Equal(5, Cooldown().MaxValue);
        Assert.False(Game.Get<dfButton>("SeedBoss").IsEnabled);
        File.Delete(file);
    }

    [Fact]
    public void TimeAwayComesOffTheCooldownOncePerPause()
    {
        Host host = StartSeedBoss();
        host.Run("tap 60");
        float before = Cooldown().Value;
        host.Run("pause");
        PlayerPrefs.SetString("sysString", System.DateTime.Now.AddSeconds(-3).ToBinary().ToString());
        host.Run("resume");
        // A dialog takes the focus and gives it back, with no pause.
        Engine.SendToAll("OnApplicationFocus", false);
        Engine.SendToAll("OnApplicationFocus", true);
        host.Run("wait 1.1");
        // The drop of 4 is the 3 seconds away plus the second run by wait 1.1. If the focus pair
        // took the time away off a second time, the drop would be larger.
        Assert.Equal(before - 4, Cooldown().Value);
    }

    [Fact]
    public void TooFewMelonsStartNoChallenge()
    {
        Host host = Game.Start();
        host.Run("addmelons 10");
        host.Run("press ChallengeIcon");
        // Host.Run returns its output lines; the first one names RindBoss as disabled at 10
        // melons.
        Assert.Equal("RindBoss is disabled", host.Run("press RindBoss")[0]);
        // Exactly the cost is not enough either.
        Assert.True(Game.Get<dfButton>("SeedBoss").IsEnabled);
        host.Run("press SeedBoss");
        Assert.Null(GameObject.Find("ChallengeProgressBar"));
        Assert.Equal("10 Melons!", Game.Text("ClickerLabel"));
    }

    [Fact]
    public void TheRotationButtonTogglesAutoRotationAndItsSprite()
    {
        Host host = Game.Start();
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
        host.Run("press RotationButton");
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal("ScreenRotation_Disabled", Game.Get<dfButton>("RotationButton").BackgroundSprite);
        host.Run("press RotationButton");
        Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
        Assert.Equal("ScreenRotation_Enabled", Game.Get<dfButton>("RotationButton").BackgroundSprite);
    }
}
