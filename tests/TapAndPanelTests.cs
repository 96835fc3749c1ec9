/*
 * Checks that taps, clicks and the space key each add a melon with a floating +1 text that fades,
 * that input off the melon gives nothing, and that an open panel blocks taps.
 */
using UnityEngine;
using Xunit;

public class TapAndPanelTests
{
    [Fact]
    public void TapsClicksAndSpaceEachAddAMelonWithAFloatingText()
    {
        Host host = Game.Start();
        host.Run("tap 3");
        Assert.Equal("3 Melons!", Game.Text("ClickerLabel"));
        dfLabel[] texts = GameObject.Find("CombatTextParent").GetComponentsInChildren<dfLabel>();
        Assert.Equal(3, texts.Length);
        Assert.Equal("+1", texts[0].Text);

        host.Run("click");
        host.Run("space");
        Assert.Equal("5 Melons!", Game.Text("ClickerLabel"));
        // The running total is also kept in the prefs as a float.
        Assert.Equal(5f, PlayerPrefs.GetFloat("Melons_Total"));

        host.Run("wait 1.5");
        Assert.Empty(GameObject.Find("CombatTextParent").GetComponentsInChildren<dfLabel>());
    }

    [Fact]
    public void ATapOffTheMelonGivesNothing()
    {
        Host host = Game.Start();
        host.Run("tap 5 5");
        host.Run("click 470 790");
        Assert.Equal("0 Melons!", Game.Text("ClickerLabel"));
        Assert.Null(GameObject.Find("CombatText(Clone)"));
    }

    [Theory]
    [InlineData("ShopButton", "UpgradesPanel", "CloseUpgradesButton")]
    [InlineData("ChallengeIcon", "ChallengePanel", "CloseChallengeButton")]
    public void AnOpenPanelBlocksTapsUntilItIsClosed(string button, string panel, string close)
    {
        // Both the upgrades panel and the challenge panel are checked. A tap while one is open
        // leaves 0 melons; after it closes, the same tap counts.
        Host host = Game.Start();
        host.Run("press " + button);
        Assert.True(Game.Get<dfPanel>(panel).IsVisible);
        host.Run("tap");
        Assert.Equal("0 Melons!", Game.Text("ClickerLabel"));

        host.Run("press " + close);
        Assert.False(Game.Get<dfPanel>(panel).IsVisible);
        host.Run("tap");
        Assert.Equal("1 Melons!", Game.Text("ClickerLabel"));
    }
}
