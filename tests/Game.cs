using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the example's game as a new process would, with the scripts' static state at its first values.
static class Game
{
    public static Host Start(string prefsPath = null)
    {
        object[] first = { "melonCount", 0f, "melonsPerSecond", 0f, "baseClickValue", 1f, "baseCPSValue", 0f, "actualMPSValue", 0f, "Multiplier", 1, "ClickAmount", 0 };
        for (int i = 0; i < first.Length; i += 2)
            typeof(ClickerManager).GetField((string)first[i], BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, first[i + 1]);
        ShopIcon.IsVisible = false;
        ChallengeIcon.IsVisible = false;
        return new Host(prefsPath);
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<dfLabel>(name).Text;
    }

    // The text of a label inside an entry, such as "2_Sprinkler", "Cost_Label".
    public static string Text(string entry, string label)
    {
        return GameObject.Find(entry).GetComponentsInChildren<dfLabel>().First(l => l.name == label).Text;
    }
}
