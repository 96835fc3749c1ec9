/*
 * Checks saving and time away, using Host commands and prefs files written by hand. A pause leaves
 * the time in sysString. On resume or start the game credits the seconds away at ActualMPSValue,
 * at most as many as the Greenhouse timer has left, and takes them off that timer. Other tests
 * check that levels, prices and labels come back from a saved file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveAndBackgroundTests
{
    // As a pause would have written it, that many seconds ago.
    static void PausedSecondsAgo(int seconds)
    {
        PlayerPrefs.SetString("sysString", DateTime.Now.AddSeconds(-seconds).ToBinary().ToString());
    }

    static Host BuySprinklerAndGreenhouse()
    {
        Host host = Game.Start();
        // 225 melons are exactly the 100 of the Sprinkler and the 125 of the first Greenhouse,
        // leaving 0.
        host.Run("addmelons 225");
        host.Run("press ShopButton");
        host.Run("press 2_Sprinkler");
        host.Run("press Greenhouse");
        return host;
    }

    [Fact]
    public void ProgressComesBackOnTheNextStart()
    {
        string file = Path.GetTempFileName();
        Host host = Game.Start(file);
        host.Run("addmelons 1000");
        host.Run("press ShopButton");
        host.Run("press 2_Sprinkler");
        host.Run("press 1_Fertilizer");
        host.Run("press Greenhouse");
        host.Run("wait 3");
        string[] names = { "ClickerLabel", "1_Fertilizer", "2_Sprinkler", "Greenhouse" };
        string[] before = names.Select(Shown).ToArray();
        int timer = Game.Get<RunInBackgroundUpgrade>("Greenhouse").Timer;
        host.Quit();

        Game.Start(file);
        Assert.Equal(before, names.Select(Shown));
        Assert.Equal(2f, ClickerManager.BaseClickValue);
        Assert.Equal(1f, ClickerManager.BaseCPSValue);
        // The timer keeps running, so it is left out of the label comparison and may be up to 2
        // seconds lower after the restart.
        Assert.InRange(Game.Get<RunInBackgroundUpgrade>("Greenhouse").Timer, timer - 2, timer);
        File.Delete(file);
    }

    static string Shown(string name)
    {
        return string.Join(" ", GameObject.Find(name).GetComponentsInChildren<dfLabel>().Where(l => l.name != "Timer_Label").Select(l => l.Text));
    }

    [Fact]
    public void BackgroundTimeAddsTwelveHoursAndCountsDown()
    {
        Host host = BuySprinklerAndGreenhouse();
        Assert.Equal("0 Melons!", Game.Text("ClickerLabel"));
        // Twelve hours are 43200 seconds. The Greenhouse price rises from 125 to 156 after the
        // purchase.
        Assert.Equal("12:00:00", Game.Text("Greenhouse", "Timer_Label"));
        Assert.Equal("156", Game.Text("Greenhouse", "Cost_Label"));
        host.Run("wait 3");
        Assert.Equal("11:59:59", Game.Text("Greenhouse", "Timer_Label"));
    }

    [Fact]
    public void ADayOfTimeShowsADaysField()
    {
        Host host = Game.Start();
        host.Run("addmelons 300");
        host.Run("press ShopButton");
        host.Run("press Greenhouse");
        host.Run("press Greenhouse");
        Assert.Equal("01:00:00:00", Game.Text("Greenhouse", "Timer_Label"));
        host.Run("wait 1.1");
        Assert.Equal("01:00:00:00", Game.Text("Greenhouse", "Timer_Label"));
    }

    [Fact]
    public void TimeAwayIsCreditedAtThePerSecondRateAndTakenOffTheTimer()
    {
        Host host = BuySprinklerAndGreenhouse();
        host.Run("pause");
        PausedSecondsAgo(600);
        host.Run("resume");
        // A dialog takes the focus and gives it back, with no pause: nothing more is credited.
        Engine.SendToAll("OnApplicationFocus", false);
        Engine.SendToAll("OnApplicationFocus", true);
        Assert.Equal("600 Melons!", Game.Text("ClickerLabel"));
        Assert.Equal("+600", Game.Text("CombatText(Clone)"));
        // 600 seconds at 1 per second credit 600 melons and leave 43200 - 600 = 42600 on the
        // timer, or one less if a second has ticked.
        Assert.InRange(Game.Get<RunInBackgroundUpgrade>("Greenhouse").Timer, 42599, 42600);
    }

    [Fact]
    public void TimeAwayPastTheTimeLeftIsCreditedUpToItAndUsesItUp()
    {
        string file = Path.GetTempFileName();
        // The file gives 1 melon a second, 100 seconds left and a pause 1000 seconds ago, so only
        // 100 seconds are credited.
        File.WriteAllLines(file, new[] { "f\tActualMPSValue\t1", "i\tTimer\t100", "s\tsysString\t" + DateTime.Now.AddSeconds(-1000).ToBinary() });
        Game.Start(file).Quit();
        Assert.Equal(100f, ClickerManager.MelonCount);
        // The second start finds the timer used up; the saved 100 melons come back with nothing
        // added.
        Game.Start(file);
        Assert.Equal(100f, ClickerManager.MelonCount);
        Assert.Equal(0, Game.Get<RunInBackgroundUpgrade>("Greenhouse").Timer);
        File.Delete(file);
    }

    [Fact]
    public void NoTimeLeftMeansNoCreditForTimeAway()
    {
        Host host = Game.Start();
        host.Run("addmelons 100");
        host.Run("press ShopButton");
        host.Run("press 2_Sprinkler");
        host.Run("pause");
        PausedSecondsAgo(600);
        host.Run("resume");
        Assert.Equal("0 Melons!", Game.Text("ClickerLabel"));
        // Without a Greenhouse the timer is 0, so the 600 seconds credit nothing and no floating
        // text appears.
        Assert.Null(GameObject.Find("CombatText(Clone)"));
    }

    [Fact]
    public void PricesAreRebuiltFromTheSavedLevels()
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, new[] { "i\t2_Sprinkler_Level\t2", "i\t_Level\t2" });
        Game.Start(file);
        // Level 2 gives the Sprinkler 188, as after two purchases, and gives the Greenhouse, under
        // the key _Level, 195.
        Assert.Equal("188", Game.Text("2_Sprinkler", "Cost_Label"));
        Assert.Equal("195", Game.Text("Greenhouse", "Cost_Label"));
        File.Delete(file);
    }

    [Fact]
    public void ThePlayerPrefManagerFieldsAddMelonsAndClearThePrefs()
    {
        Host host = BuySprinklerAndGreenhouse();
        host.Run("addmelons 50");
        Assert.Equal("50 Melons!", Game.Text("ClickerLabel"));
        // AddMelons goes back to 0 once its melons are added, and ClearPlayerPrefs goes back to
        // false after the clear, so each acts once.
        Assert.Equal(0, Game.Get<PlayerPrefManager>("GameManager").AddMelons);

        host.Run("clearprefs");
        Assert.Equal(0, PlayerPrefs.GetInt("2_Sprinkler_Level"));
        Assert.Equal(0, PlayerPrefs.GetInt("Timer"));
        Assert.False(Game.Get<PlayerPrefManager>("GameManager").ClearPlayerPrefs);
    }
}
