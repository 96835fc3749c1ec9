// The host's part, as Unity would do it: runs the frames, turns the typed commands into input and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Host
{
    readonly Dictionary<GameObject, Action> clicks;
    Dictionary<dfLabel, string> shown = new Dictionary<dfLabel, string>();

    // Starts the game on the prefs file (null keeps the prefs in memory) and runs its first frame.
    public Host(string prefsPath)
    {
        Engine.Reset();
        PlayerPrefs.Load(prefsPath);
        clicks = MelonScene.Build();
        Engine.Frame();
    }

    // Runs one typed command; returns what it prints, then the labels whose text changed.
    public List<string> Run(string line)
    {
        List<string> printed = new List<string>();
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length > 0 ? words[0] : "")
            {
                case "":
                    break;
                case "tap":
                case "click":
                case "space":
                    Input(words);
                    break;
                case "wait":
                    Frames((int)Math.Round(Number(words[1]) * 60));
                    break;
                case "press":
                    printed.Add(Press(line.Trim().Substring(5).Trim(), true));
                    break;
                case "pause":
                    Pause();
                    break;
                case "resume":
                    // As a phone resumes: the pause ends, then the focus comes back.
                    Engine.SendToAll("OnApplicationPause", false);
                    Engine.SendToAll("OnApplicationFocus", true);
                    Frames(1);
                    break;
                case "addmelons":
                    Engine.Components<PlayerPrefManager>()[0].AddMelons = Number(words[1]);
                    Frames(1);
                    break;
                case "clearprefs":
                    Engine.Components<PlayerPrefManager>()[0].ClearPlayerPrefs = true;
                    Frames(1);
                    break;
                case "look":
                    printed.AddRange(Look());
                    break;
                default:
                    printed.Add("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            printed.Add("cannot read: " + line);
        }
        printed.RemoveAll(text => text == null);
        printed.AddRange(Changes());
        return printed;
    }

    // The application goes to the background, then its prefs are written to the file.
    public void Quit()
    {
        Pause();
        PlayerPrefs.Save();
    }

    // Sends the button OnMouseDown (unless already sent), then clicks it as Daikon Forge would: only a shown, enabled button.
    public string Press(string name, bool mouseDown)
    {
        GameObject target = GameObject.Find(name);
        Action click = null;
        if (!target || !clicks.TryGetValue(target, out click))
            return "no button " + name;
        for (Transform node = target.transform; node != null; node = node.parent)
        {
            dfControl control = node.GetComponent<dfControl>();
            if (control && !control.IsVisible)
                return name + " is hidden";
        }
        if (mouseDown)
            target.SendMessage("OnMouseDown");
        string refused = target.GetComponent<dfControl>().IsEnabled ? null : name + " is disabled";
        if (refused == null)
            click();
        Frames(1);
        return refused;
    }

    // Every live label with its text, once; later, only those whose text changed.
    public List<string> Changes()
    {
        List<string> printed = new List<string>();
        Dictionary<dfLabel, string> now = new Dictionary<dfLabel, string>();
        foreach (dfLabel label in Engine.Components<dfLabel>())
        {
            string before;
            if (!shown.TryGetValue(label, out before) || before != label.Text)
                printed.Add(Name(label) + ": " + label.Text);
            now[label] = label.Text;
        }
        shown = now;
        return printed;
    }

    List<string> Look()
    {
        List<string> printed = new List<string>();
        foreach (dfLabel label in Engine.Components<dfLabel>())
            printed.Add("label " + Name(label) + ": " + label.Text + (label.Opacity == 1 ? "" : " (opacity " + label.Opacity.ToString("0.##") + ")"));
        foreach (dfButton button in Engine.Components<dfButton>())
            printed.Add("button " + button.name + ": " + (button.IsEnabled ? "enabled" : "disabled") + (button.BackgroundSprite == null ? "" : ", sprite " + button.BackgroundSprite));
        foreach (dfPanel panel in Engine.Components<dfPanel>())
            printed.Add("panel " + panel.name + ": " + (panel.IsVisible ? "shown" : "hidden"));
        foreach (dfProgressBar bar in Engine.Components<dfProgressBar>())
            printed.Add("bar " + Name(bar) + ": " + bar.Value.ToString("0.##") + " of " + bar.MaxValue.ToString("0.##") + (bar.IsVisible ? "" : " (hidden)"));
        printed.Add("orientation: " + Screen.orientation);
        printed.Add("rays: " + (GameObject.Find("Rays").transform.eulerAngles.z % 360).ToString("0.0") + " degrees");
        printed.Add("background melons: " + GameObject.Find("BackgroundMelons").GetComponentsInChildren<SpriteRenderer>().Length);
        return printed;
    }

    // tap, click or space, one frame each: "tap" at the screen centre, "tap N" N times, "tap X Y" at that point.
    void Input(string[] words)
    {
        int count = words.Length == 2 ? (int)Number(words[1]) : 1;
        Vector2 point = words.Length == 3 ? new Vector2(Number(words[1]), Number(words[2])) : new Vector2(Screen.width / 2f, Screen.height / 2f);
        for (int i = 0; i < count; i++)
        {
            if (words[0] == "tap")
                UnityEngine.Input.Touches.Add(new Touch { position = point, phase = TouchPhase.Began });
            else
                UnityEngine.Input.KeysDown.Add(words[0] == "click" ? KeyCode.Mouse0 : KeyCode.Space);
            UnityEngine.Input.mousePosition = point;
            Frames(1);
        }
    }

    void Pause()
    {
        Engine.SendToAll("OnApplicationPause", true);
        Engine.SendToAll("OnApplicationFocus", false);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    // A control inside a button, such as an entry's label, is shown as "Entry/Label".
    static string Name(dfControl control)
    {
        for (Transform node = control.transform.parent; node != null; node = node.parent)
        {
            if (node.GetComponent<dfButton>())
                return node.name + "/" + control.name;
        }
        return control.name;
    }
}
