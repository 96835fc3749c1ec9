// The host's part, as the Unity scene and its prefabs would hold it: builds the scene objects and the prefabs.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MelonScene
{
    static readonly string[] ShopLabels = { "Value_Label", "Value_Title", "Level_Label", "Cost_Label", "Title_Label" };
    static readonly string[] ChallengeLabels = { "Reward_Label", "Cost_Label", "MPS_Label" };

    // Builds the scene and the prefabs; returns what a click on each button calls.
    public static Dictionary<GameObject, Action> Build()
    {
        Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        GameObject melon = new GameObject("Watermelon");
        melon.AddComponent<MelonScript>();
        melon.AddComponent<AudioSource>();
        melon.AddComponent<BoxCollider>().size = new Vector3(3, 3, 1);
        new GameObject("BackgroundMelons");
        new GameObject("UIClick").AddComponent<AudioSource>();
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<ClickerManager>();
        manager.AddComponent<PlayerPrefManager>();
        new GameObject("Rays").AddComponent<RayScript>();

        GameObject root = new GameObject("UI Root");
        root.AddComponent<dfGUIManager>();
        Label("ClickerLabel", root, "0 Melons!");
        Label("ClickerPerSecondLabel", root, "0.0 per second");
        Control<dfPanel>("CombatTextParent", root);
        dfButton shopButton = Control<dfButton>("ShopButton", root);
        shopButton.BackgroundSprite = "Shop";
        ShopIcon shop = shopButton.gameObject.AddComponent<ShopIcon>();
        clicks[shopButton.gameObject] = shop.ShowUpgradesPanel;
        dfButton challengeButton = Control<dfButton>("ChallengeIcon", root);
        challengeButton.BackgroundSprite = "Challenge";
        ChallengeIcon challenges = challengeButton.gameObject.AddComponent<ChallengeIcon>();
        clicks[challengeButton.gameObject] = challenges.ShowChallengePanel;
        ScreenRotationScript rotation = Control<dfButton>("RotationButton", root).gameObject.AddComponent<ScreenRotationScript>();
        clicks[rotation.gameObject] = rotation.ToggleAllowRotate;

        GameObject upgrades = Panel("UpgradesPanel", "CloseUpgradesButton", shop.RemoveUpgradesPanel, root, clicks);
        UpgradeScript fertilizer = Entry("1_Fertilizer", upgrades, ShopLabels).AddComponent<UpgradeScript>();
        fertilizer.AlterCPS = false;
        fertilizer.Value = 1;
        fertilizer.Cost = 50;
        UpgradeScript sprinkler = Entry("2_Sprinkler", upgrades, ShopLabels).AddComponent<UpgradeScript>();
        sprinkler.Value = 1;
        sprinkler.Cost = 100;
        UpgradeScript farm = Entry("3_Farm", upgrades, ShopLabels).AddComponent<UpgradeScript>();
        farm.Value = 5;
        farm.Cost = 500;
        RunInBackgroundUpgrade greenhouse = Entry("Greenhouse", upgrades, "Level_Label", "Cost_Label", "Title_Label", "Timer_Label").AddComponent<RunInBackgroundUpgrade>();
        greenhouse.Cost = 100;
        clicks[fertilizer.gameObject] = fertilizer.AddUpgrade;
        clicks[sprinkler.gameObject] = sprinkler.AddUpgrade;
        clicks[farm.gameObject] = farm.AddUpgrade;
        clicks[greenhouse.gameObject] = greenhouse.AddTime;

        GameObject bosses = Panel("ChallengePanel", "CloseChallengeButton", challenges.RemoveChallengePanel, root, clicks);
        Boss("SeedBoss", bosses, 10, 100, 1, 100, clicks);
        Boss("RindBoss", bosses, 50, 500, 2, 200, clicks);

        Prefabs();
        return clicks;
    }

    static void Prefabs()
    {
        GameObject combatText = new GameObject("CombatText");
        combatText.AddComponent<dfLabel>().Width = 60;
        combatText.AddComponent<dfTweenVector3>().EndValue = new Vector3(0, 200, 0);
        combatText.AddComponent<CombatTextScript>();
        Resources.Add("CombatText", combatText);

        GameObject multiplierText = new GameObject("MultiplierText");
        multiplierText.AddComponent<dfLabel>().Width = 40;
        multiplierText.AddComponent<MultiplierScript>();
        Resources.Add("MultiplierText", multiplierText);

        GameObject backgroundMelon = new GameObject("MelonPrefab");
        backgroundMelon.AddComponent<SpriteRenderer>();
        Resources.Add("MelonPrefab", backgroundMelon);

        GameObject challengeBar = new GameObject("ChallengeProgressBar");
        challengeBar.AddComponent<dfProgressBar>().Width = 300;
        Resources.Add("ChallengeProgressBar", challengeBar);

        GameObject cooldownBar = new GameObject("CooldownBar");
        cooldownBar.AddComponent<dfProgressBar>().Width = 200;
        Label("CooldownLabel", cooldownBar, "");
        Resources.Add("CooldownBar", cooldownBar);

        Resources.Add("WonLabel", EndLabel("WonLabel", "You beat the boss!"));
        Resources.Add("LostLabel", EndLabel("LostLabel", "The boss beat you!"));
    }

    static GameObject EndLabel(string name, string text)
    {
        GameObject label = new GameObject(name);
        label.AddComponent<dfLabel>().Text = text;
        label.AddComponent<EndChallengeLabelScript>();
        return label;
    }

    // A hidden panel with a close button and a scroll panel; returns the scroll panel that holds the entries.
    static GameObject Panel(string name, string closeButton, Action close, GameObject root, Dictionary<GameObject, Action> clicks)
    {
        dfPanel panel = Control<dfPanel>(name, root);
        panel.Hide();
        clicks[Control<dfButton>(closeButton, panel.gameObject).gameObject] = close;
        return Control<dfScrollPanel>(name.Replace("Panel", "ScrollPanel"), panel.gameObject).gameObject;
    }

    static void Boss(string name, GameObject scroll, float cost, float reward, float dps, float maxValue, Dictionary<GameObject, Action> clicks)
    {
        ChallengeScript boss = Entry(name, scroll, ChallengeLabels).AddComponent<ChallengeScript>();
        boss.Cost = cost;
        boss.Reward = reward;
        boss.DPS = dps;
        boss.MaxValue = maxValue;
        clicks[boss.gameObject] = boss.StartChallenge;
    }

    // A button with its labels and an icon, placed below the entries before it.
    static GameObject Entry(string name, GameObject scroll, params string[] labels)
    {
        dfButton button = Control<dfButton>(name, scroll);
        button.Height = 60;
        button.RelativePosition = new Vector3(0, 60 * scroll.GetComponentsInChildren<dfButton>().Length);
        foreach (string label in labels)
            Label(label, button.gameObject, "");
        Control<dfSprite>("Icon", button.gameObject);
        return button.gameObject;
    }

    static void Label(string name, GameObject parent, string text)
    {
        Control<dfLabel>(name, parent).Text = text;
    }

    static T Control<T>(string name, GameObject parent) where T : dfControl, new()
    {
        GameObject control = new GameObject(name);
        control.transform.parent = parent.transform;
        return control.AddComponent<T>();
    }
}
