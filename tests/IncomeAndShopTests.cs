/*
 * Checks income and the shop through Host commands: per-second upgrades, the tap multiplier set by
 * the taps in a checked second, background melon sprites, the turning rays and buying upgrades.
 * Each test starts from Game.Start's first static values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IncomeAndShopTests
{
    [Fact]
    public void APerSecondUpgradeAddsItsValueEverySecond()
    {
        Host host = Game.Start();
        host.Run("addmelons 100");
        host.Run("press ShopButton");
        host.Run("press 2_Sprinkler");
        // The Sprinkler costs the 100 melons added, so the 2 melons after two seconds come only
        // from its 1 per second.
        host.Run("wait 2");
        Assert.Equal("1.0 per second", Game.Text("ClickerPerSecondLabel"));
        Assert.Equal("2 Melons!", Game.Text("ClickerLabel"));
    }

    [Fact]
    public void TenQuickTapsDoubleTheTapValueUntilTheTappingStops()
    {
        Host host = Game.Start();
        host.Run("tap 10");
        host.Run("wait 1");
        Assert.Equal("X2", Game.Text("MultiplierText(Clone)"));
        host.Run("tap");
        // Ten taps in the checked second give X2, so one more tap is worth 2: 10 + 2 = 12.
        Assert.Equal("12 Melons!", Game.Text("ClickerLabel"));

        // No taps in the next checked second: the X2 popup has faded and gone, an X1 popup shows.
        host.Run("wait 3");
        Assert.Equal(new[] { "X1" }, Engine.Components<dfLabel>().Where(l => l.name == "MultiplierText(Clone)").Select(l => l.Text));
        // Back at X1 a tap is worth 1 again: 12 + 1 = 13.
        host.Run("tap");
        Assert.Equal("13 Melons!", Game.Text("ClickerLabel"));
    }

    /// <summary>
    /// 9 taps stay at X1 (9 + 1 = 10), 14 give X2 (14 + 2 = 16) and 15 give X3 (15 + 3 = 18), so 10
    /// and 15 taps are the steps.
    /// </summary>
    [Theory]
    [InlineData(9, "10 Melons!")]
    [InlineData(14, "16 Melons!")]
    [InlineData(15, "18 Melons!")]
    public void TapsInTheCheckedSecondSetTheMultiplier(int taps, string afterOneMoreTap)
    {
        Host host = Game.Start();
        host.Run("tap " + taps);
        host.Run("wait 1");
        host.Run("tap");
        Assert.Equal(afterOneMoreTap, Game.Text("ClickerLabel"));
    }

    [Theory]
    [InlineData(15, 8)]
    [InlineData(30, 13)]
    public void BackgroundMelonsRainHalfThePerSecondRateAtMost25(int taps, int melons)
    {
        Host host = Game.Start();
        host.Run("tap " + taps);
        host.Run("wait 0.9");
        Assert.Equal(melons, GameObject.Find("BackgroundMelons").GetComponentsInChildren<SpriteRenderer>().Length);
    }

    [Fact]
    public void TheRaysTurnFiftyDegreesASecond()
    {
        Host host = Game.Start();
        float before = GameObject.Find("Rays").transform.eulerAngles.z;
        host.Run("wait 2");
        // Two seconds at 50 degrees a second make 100, compared to two decimal places.
        Assert.Equal(100, GameObject.Find("Rays").transform.eulerAngles.z - before, 2);
    }

    [Fact]
    public void BuyingUpgradesTakesThePriceAndRaisesLevelPriceAndValue()
    {
        Host host = Game.Start();
        host.Run("addmelons 1000");
        host.Run("press ShopButton");
        host.Run("press 2_Sprinkler");
        Assert.Equal("900 Melons!", Game.Text("ClickerLabel"));
        Assert.Equal("1", Game.Text("2_Sprinkler", "Level_Label"));
        Assert.Equal(1, PlayerPrefs.GetInt("2_Sprinkler_Level"));
        Assert.Equal(1f, ClickerManager.BaseCPSValue);
        Assert.Equal(1f, ClickerManager.ActualMPSValue);
        // The prices 125, 188 and 328 match 100 multiplied in turn by 1.25, 1.5 and 1.75, rounded
        // to whole melons.
        Assert.Equal("125", Game.Text("2_Sprinkler", "Cost_Label"));
        host.Run("press 2_Sprinkler");
        Assert.Equal("188", Game.Text("2_Sprinkler", "Cost_Label"));
        host.Run("press 2_Sprinkler");
        Assert.Equal("328", Game.Text("2_Sprinkler", "Cost_Label"));

        host.Run("press 1_Fertilizer");
        host.Run("press CloseUpgradesButton");
        host.Run("tap");
        Assert.Equal("540 Melons!", Game.Text("ClickerLabel"));
    }

    [Fact]
    public void AnEntryOutOfReachIsDimmedAndDisabled()
    {
        Host host = Game.Start();
        host.Run("addmelons 60");
        host.Run("press ShopButton");
        Assert.True(Game.Get<dfButton>("1_Fertilizer").IsEnabled);
        Assert.False(Game.Get<dfButton>("2_Sprinkler").IsEnabled);
        // Skip(1) drops the first control listed, which comes from the entry itself when it has
        // one, because the object is listed before its children.
        Assert.All(GameObject.Find("2_Sprinkler").GetComponentsInChildren<dfControl>().Skip(1), c => Assert.Equal(0.5f, c.Opacity));
        Assert.Equal("2_Sprinkler is disabled", host.Run("press 2_Sprinkler")[0]);
        Assert.Equal("60 Melons!", Game.Text("ClickerLabel"));
    }

    [Fact]
    public void APressThatScrolledThePanelBuysNothing()
    {
        Host host = Game.Start();
        host.Run("addmelons 100");
        host.Run("press ShopButton");
        GameObject.Find("2_Sprinkler").SendMessage("OnMouseDown");
        Game.Get<dfScrollPanel>("UpgradesScrollPanel").ScrollPosition = new Vector2(0, 40);
        // The press comes after a mouse-down and a 40-point scroll in between, so no purchase is
        // made and the level stays 0.
        host.Press("2_Sprinkler", false);
        Assert.Equal("100 Melons!", Game.Text("ClickerLabel"));
        Assert.Equal("0", Game.Text("2_Sprinkler", "Level_Label"));
    }
}
