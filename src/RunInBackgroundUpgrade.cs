/*
 * Sells blocks of background-earning time. Each purchase spends melons, raises the cost by a
 * quarter and adds 12 hours to a Timer kept in PlayerPrefs. While Timer is positive, Update
 * schedules CountDown once per second through Invoke, and each tick decrements and saves the
 * timer. On pause the current time is stored. On the next focus, or the next Start,
 * CalculateTimeDifference credits melons at ClickerManager.ActualMPSValue for the seconds away,
 * capped at Timer, and shows them as floating text. The button dims and disables whenever melons
 * fall short of Cost.
 */
using System;
using UnityEngine;

public class RunInBackgroundUpgrade : MonoBehaviour
{
    /// <summary>
    /// Backing field for Timer, the seconds of background earning still bought. It is stored under
    /// the single "Timer" PlayerPrefs key, which every instance reads and writes.
    /// </summary>
    public int timer;
    /// <summary>
    /// Set on pause and cleared by the first focus afterward or when Timer reaches zero. It gates
    /// the time-away credit in OnApplicationFocus.
    /// </summary>
    bool RunInBackground;
    string Name;
    public float Value;
    public int Level;
    public float Cost;

    public dfLabel LevelLabel;
    public dfLabel CostLabel;
    public dfLabel TitleLabel;
    public dfLabel TimerLabel;

    public int Timer
    {
        get { return timer; }
        set { timer = value; }
    }

    /// <summary>
    /// True when no CountDown is pending. Update clears it before scheduling one and CountDown sets
    /// it again, so at most one Invoke is queued.
    /// </summary>
    bool AllowInvoke = true;

    public dfScrollPanel ScrollPanel;
    /// <summary>
    /// Set when the scroll panel moved between OnMouseDown and AddTime. It blocks the purchase
    /// until the next press clears it.
    /// </summary>
    bool hasChanged;
    private Vector2 ScrollPanelPosition;
    private DateTime TimeAtUnFocus;
    private float TimerOnPause;

    private void Start()
    {
        // The parent must carry a dfScrollPanel, because AddTime and OnMouseDown both read its
        // ScrollPosition.
        ScrollPanel = transform.parent.GetComponent<dfScrollPanel>();
        dfButton button = GetComponent<dfButton>();
        // This button takes ZOrder 0, while UpgradeScript buttons take theirs from the number in
        // their object name.
        button.ZOrder = 0;

        Level = PlayerPrefs.GetInt(Name + "_Level");
        // Cost is rebuilt from the saved Level, not read back. It is multiplied by 1.25 once for
        // each i from 0 through Level, so a base of 100 at Level 1 becomes 156.25.
        for (int i = 0; i <= Level; i++)
        {
            float CostIncrease = Cost * .25f;
            Cost += CostIncrease;
        }

        Timer = 0;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with no time
        // bought.
        Timer = PlayerPrefs.GetInt("Timer");

        // Child labels are matched by GameObject name. All four must be present, since later lines
        // set their Text.
        dfLabel[] Labels = GetComponentsInChildren<dfLabel>();
        foreach (var label in Labels)
        {
            if (label.gameObject.name == "Level_Label")
            {
                LevelLabel = label;
            }
            if (label.gameObject.name == "Cost_Label")
            {
                CostLabel = label;
            }
            if (label.gameObject.name == "Title_Label")
            {
                TitleLabel = label;
            }
            if (label.gameObject.name == "Timer_Label")
            {
                TimerLabel = label;
            }
        }

        {
            // Credits the time spent away. The returned span is the full time since the last
            // pause, not capped at Timer, and it fills TimerLabel.
            TimeSpan TimeAway = CalculateTimeDifference(true);
            // The day format depends on the Timer left after the credit. For example, 90000 s
            // (more than 86400) gives DD:HH:MM:SS.
            if (Timer > 86400)
                TimerLabel.Text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", TimeAway.Days, TimeAway.Hours, TimeAway.Minutes, TimeAway.Seconds);
            else
                TimerLabel.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", TimeAway.Hours, TimeAway.Minutes, TimeAway.Seconds);
        }

        LevelLabel.Text = Level.ToString("F0");
        // Costs below 1000 print with no decimals. From 1000 up they print with group separators,
        // so 1234.5 becomes "1,235" in an English culture.
        if (Cost < 1000)
        {
            CostLabel.Text = Cost.ToString("F0");
        }
        else if (Cost >= 1000)
        {
            CostLabel.Text = Cost.ToString("N0");
        }
        else if (Cost >= 1000000)
        {
            CostLabel.Text = Cost.ToString("N1");
        }
        else if (Cost >= 1000000000)
        {
            CostLabel.Text = Cost.ToString("N2");
        }

        // The title comes from the GameObject name, not from Name.
        TitleLabel.Text = this.name;
    }

    void CountDown()
    {
        TimeSpan TimeLeft = new TimeSpan(0, 0, Timer);

        AllowInvoke = true;
        // Decremented once per Invoke, so Timer falls by about one each second while positive.
        Timer--;
        // The timer is saved on every tick so that quitting keeps the remaining time.
        PlayerPrefs.SetInt("Timer", Timer);

        if (TimeLeft.Days > 0)
            TimerLabel.Text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", TimeLeft.Days, TimeLeft.Hours, TimeLeft.Minutes, TimeLeft.Seconds);
        else
            TimerLabel.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", TimeLeft.Hours, TimeLeft.Minutes, TimeLeft.Seconds);
    }

    /// <summary>
    /// Purchase handler. It compares the scroll position stored by OnMouseDown, so a press that
    /// dragged the list buys nothing.
    /// </summary>
    public void AddTime()
    {
        if (ScrollPanelPosition != ScrollPanel.ScrollPosition)
            hasChanged = true;

        if (ClickerManager.MelonCount < Cost || hasChanged)
        {
            return;
        }

        ClickerManager.DeductMelons(Cost);
        Level += 1;
        float CostIncrease = Cost * .25f;
        // Each purchase raises Cost by 25%, so 125 becomes 156.25.
        Cost += CostIncrease;

        // Adds 43200 s (12 h). With 3600 s left this gives 46800 s, shown as 13:00:00.
        Timer += 43200;
        TimeSpan TimeLeft = TimeSpan.FromSeconds(Timer);
        if (TimeLeft.Days > 0)
            TimerLabel.Text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D2}", TimeLeft.Days, TimeLeft.Hours, TimeLeft.Minutes, TimeLeft.Seconds);
        else
            TimerLabel.Text = string.Format("{0:D2}:{1:D2}:{2:D2}", TimeLeft.Hours, TimeLeft.Minutes, TimeLeft.Seconds);

        if (Cost < 1000)
        {
            CostLabel.Text = Cost.ToString("F0");
        }
        else if (Cost >= 1000)
        {
            CostLabel.Text = Cost.ToString("N0");
        }
        else if (Cost >= 1000000)
        {
            CostLabel.Text = Cost.ToString("N1");
        }
        else if (Cost >= 1000000000)
        {
            CostLabel.Text = Cost.ToString("N2");
        }
        LevelLabel.Text = Level.ToString("F0");

        // Level and Timer are saved at once. Start reads them back but derives Cost from Level.
        PlayerPrefs.SetFloat(Name + "_Cost", Cost);
        PlayerPrefs.SetInt(Name + "_Level", Level);
        PlayerPrefs.SetInt("Timer", Timer);

        AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
        UIClick.Play();

    }

    void Update()
    {
        // Invoke runs CountDown one second later. AllowInvoke stays false until then, so the
        // frames in between schedule nothing.
        if (Timer > 0 && AllowInvoke)
        {
            AllowInvoke = false;
            Invoke("CountDown", 1);
        }
        else if (Timer <= 0)
        {
            // Once the time runs out, the pause flag is dropped, so a later focus credits nothing.
            RunInBackground = false;
        }

        // Checked every frame, so affordability follows the melon count. All child labels and
        // sprites drop to half opacity while the upgrade is unaffordable.
        if (ClickerManager.MelonCount < Cost)
        {
            dfButton button = GetComponent<dfButton>();
            button.IsEnabled = false;

            dfLabel[] NewLabels = GetComponentsInChildren<dfLabel>();
            dfSprite[] NewSprites = GetComponentsInChildren<dfSprite>();
            foreach (var newLabel in NewLabels)
            {
                newLabel.Opacity = .5f;
            }

            foreach (var sprite in NewSprites)
            {
                sprite.Opacity = .5f;
            }
        }
        else
        {
            dfButton button = GetComponent<dfButton>();
            button.IsEnabled = true;

            dfLabel[] NewLabels = GetComponentsInChildren<dfLabel>();
            dfSprite[] NewSprites = GetComponentsInChildren<dfSprite>();
            foreach (var newLabel in NewLabels)
            {
                newLabel.Opacity = 1;
            }

            foreach (var sprite in NewSprites)
            {
                sprite.Opacity = 1;
            }
        }
    }

    private void OnMouseDown()
    {
        // Captured when the press starts and compared in AddTime.
        ScrollPanelPosition = ScrollPanel.ScrollPosition;
        hasChanged = false;
    }

    /// <summary>
    /// On pausing, stores the current local time as a DateTime.ToBinary string.
    /// CalculateTimeDifference measures from this point, so resuming leaves it alone.
    /// </summary>
    void OnApplicationPause(bool PauseStat)
    {
        if (PauseStat)
        {
            PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
            // Marks that the next focus should credit the time away.
            RunInBackground = true;
        }
    }

    void OnApplicationFocus(bool FocusStat)
    {
        // Unity passes true when the app regains focus. Only the first focus after a pause
        // credits the time away; a focus regained without a pause has nothing to credit.
        if (Timer > 0 && FocusStat && RunInBackground)
        {
            RunInBackground = false;
            // Passing true shows the credited amount as floating text.
            CalculateTimeDifference(true);
        }
    }

    /// <summary>
    /// Credits elapsed seconds, up to Timer, times ActualMPSValue, e.g. 600 s at 2.5 MPS adds
    /// 1500. Returns TimeSpan.Zero when Timer is not positive.
    /// </summary>
    TimeSpan CalculateTimeDifference(bool spawnText)
    {
        TimeSpan ts = TimeSpan.Zero;
        if (Timer > 0)
        {
            DateTime now = DateTime.Now;
            // Reads the ToBinary value saved by OnApplicationPause. FromBinary restores it along
            // with its local-time kind.
            long temp = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
            DateTime oldDate = DateTime.FromBinary(temp);
            ts = now.Subtract(oldDate);

            // Only the bought time still left is credited, e.g. 13 h away with 12 h left credits
            // 12 h and leaves 0.
            double SecondsAway = Math.Min(ts.TotalSeconds, Timer);
            // The rate is read now, so the current ActualMPSValue applies to the whole absence.
            float ExtraMelons = ((float)SecondsAway * ClickerManager.ActualMPSValue);
            ClickerManager.AddCustomMelonAmount(ExtraMelons);

            // The cast truncates, so 59.9 s removes 59. The timer is saved at once, so a quit
            // before the next tick keeps what is left.
            Timer -= (int)SecondsAway;
            PlayerPrefs.SetInt("Timer", Timer);

            if (spawnText)
            {
                if (ExtraMelons > 0)
                {
                    InstantiateExtraCombatText(ExtraMelons);
                }
            }
        }
        return ts;
    }

    void InstantiateExtraCombatText(float ExtraMelons)
    {
        // Loads the CombatText prefab from a Resources folder and parents it under the scene's "UI
        // Root" object.
        GameObject CombatTextClone = (GameObject)Instantiate(Resources.Load("CombatText"));
        Transform UIParent = GameObject.Find("UI Root").transform;
        CombatTextClone.transform.parent = UIParent;
        dfTweenVector3 Tween = CombatTextClone.GetComponent<dfTweenVector3>();
        // Holds the tween for two seconds before it starts.
        Tween.StartDelay = 2f;

        dfLabel CombatLabel = CombatTextClone.GetComponent<dfLabel>();
        // Amounts below 10 keep one decimal, so 2.5 shows as "+2.5". Amounts from 10 to 999 show
        // whole numbers, and 1000 and above add group separators.
        if (ExtraMelons < 10)
            CombatLabel.Text = "+" + ExtraMelons.ToString("F1");
        else if (ExtraMelons < 1000)
            CombatLabel.Text = "+" + ExtraMelons.ToString("F0");
        else if (ExtraMelons >= 1000)
            CombatLabel.Text = "+" + ExtraMelons.ToString("N0");
        else if (ExtraMelons >= 1000000)
            CombatLabel.Text = "+" + ExtraMelons.ToString("N1");
        else if (ExtraMelons >= 1000000000)
            CombatLabel.Text = "+" + ExtraMelons.ToString("N2");
        else if (ExtraMelons >= 1000000000000)
            CombatLabel.Text = "+" + ExtraMelons.ToString("N3");
    }
}
