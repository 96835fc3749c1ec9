/*
 * Runs one purchasable boss challenge button in a scrolling shop and the cooldown that follows it.
 * StartChallenge pays Cost and spawns a bar named ChallengeProgressBar. Each frame, Update fills
 * that bar with the melons earned since the previous frame and drains it by DPS until it empties
 * (a loss) or nearly fills (a win). Either outcome calls OnCooldownStart, which sizes a timer from
 * DPS. Update then drives OnCooldownRunning, whose CountDown coroutine takes one second off the
 * timer at a time until OnCooldownEnd restores the button. Timer, cooldown flag and last result
 * are saved in PlayerPrefs under keys prefixed with the GameObject name, so Start can resume a
 * cooldown after a restart, minus the time spent away.
 */
using UnityEngine;
using System.Collections;

public class ChallengeScript : MonoBehaviour {

    /// <summary>
    /// Deducted by StartChallenge, and compared with ClickerManager.MelonCount every frame by
    /// Update to enable or dim the button.
    /// </summary>
    public float Cost = 0f;
    public float Reward = 0f;
    /// <summary>
    /// Drains the challenge bar by DPS / 10 per frame and sets the cooldown length: DPS * 10
    /// seconds after a win, DPS * 5 after a loss.
    /// </summary>
    public float DPS = 0f;
    /// <summary>
    /// The challenge bar's maximum; the bar starts at half of it and a win needs 99% of it.
    /// </summary>
    public float MaxValue = 0f;

    /// <summary>
    /// Cooldown seconds left; it is saved under name + "_timer" on each change.
    /// </summary>
    private float timer = 0f;
    float Timer { get { return timer; } set { timer = value; } }

    /// <summary>
    /// runChallenge is true while this button's challenge bar is live; runCooldown is true while
    /// its cooldown bar counts down.
    /// </summary>
    bool runChallenge = false;
    bool runCooldown = false;
    /// <summary>
    /// Cleared while a CountDown tick is pending and set again by CountDown, so only one tick
    /// coroutine waits at a time.
    /// </summary>
    bool allowCountDown = true;
    /// <summary>
    /// Melon count at the previous frame during a challenge; zero marks the first frame, when no
    /// gain is added.
    /// </summary>
    float TempMelonHolder = 0f;

    private dfScrollPanel ScrollPanel;
    /// <summary>
    /// Set when Start restores a cooldown, so OnCooldownStart keeps the restored Timer instead of
    /// recomputing it; OnCooldownStart clears it again.
    /// </summary>
    bool hasSavedLostStatus;
    /// <summary>
    /// Set by OnApplicationPause and consumed by OnApplicationFocus.
    /// </summary>
    bool hasPaused;
    /// <summary>
    /// The cooldown bar instantiated under this object; null until OnCooldownStart runs.
    /// </summary>
    dfProgressBar progressBar;
    /// <summary>
    /// Scroll offset captured on mouse press and compared in StartChallenge.
    /// </summary>
    Vector2 ScrollPanelPosition;

    IEnumerator Start ()
    {
        // The parent must carry a dfScrollPanel; StartChallenge and OnMouseDown read its
        // ScrollPosition.
        ScrollPanel = transform.parent.GetComponent<dfScrollPanel>();

        dfLabel[] Labels = GetComponentsInChildren<dfLabel>();
        foreach (dfLabel label in Labels)
        {
            // Below 1000 the value shows as a whole number, at or above it with thousands
            // separators, e.g. 2500 shows as "2,500" under an English culture.
            if (label.name == "Reward_Label")
            {
                if (Reward < 1000f) { label.Text = Reward.ToString("F0"); }
                else if (Reward >= 1000 ) { label.Text = Reward.ToString("N0"); }
                else if (Reward >= 1000000) { label.Text = Reward.ToString("N1"); }
                else if (Reward >= 1000000000) { label.Text = Reward.ToString("N2"); }
            }
            if (label.name == "Cost_Label")
            {
                if (Cost < 1000f) { label.Text = Cost.ToString("F0"); }
                else if (Cost >= 1000) { label.Text = Cost.ToString("N0"); }
                else if (Cost >= 1000000) { label.Text = Cost.ToString("N1"); }
                else if (Cost >= 1000000000) { label.Text = Cost.ToString("N2"); }
            }
            if (label.name == "MPS_Label")
            {
                if (DPS < 1000f) { label.Text = DPS.ToString("F0"); }
                else if (DPS >= 1000) { label.Text = DPS.ToString("N0"); }
                else if (DPS >= 1000000) { label.Text = DPS.ToString("N1"); }
                else if (DPS >= 1000000000) { label.Text = DPS.ToString("N2"); }
            }
        }

        yield return new WaitForEndOfFrame();

        //Check if the button should be in cooldown still
        if (PlayerPrefs.GetString(name + "_runCooldown") == "True")
        {
            // Timer is restored before OnCooldownStart runs, so with hasSavedLostStatus set the
            // bar shows the remaining time rather than a fresh full cooldown.
            Timer = PlayerPrefs.GetFloat(name + "_timer");
            runCooldown = true;
            hasSavedLostStatus = true;

            //Check if the boss was lost before game was exited
            if (PlayerPrefs.GetString(name + "_didLose") == "True") { OnCooldownStart(true); }
            else if (PlayerPrefs.GetString(name + "_didLose") == "False") { OnCooldownStart(false); }

            // progressBar is assigned only inside OnCooldownStart, so this lookup depends on one
            // of the two calls above having run.
            dfLabel label = progressBar.gameObject.GetComponentInChildren<dfLabel>();

            // Splits Timer for display: 3725 gives 5 seconds, 62.08 % 60 floored to 2 minutes and
            // 1.03 hours floored to 1, shown as "1 : 2 : 5"; below one hour, 125 shows "2 : 5".
            float displaySeconds = Timer % 60;

            float displayMinutes = (Timer / 60) % 60;

            float displayHours = (Timer / 3600) % 24;

            if (displayHours >= 1) {
                label.Text = string.Format(
                "{0:F0} : {1:F0} : {2:F0}", Mathf.FloorToInt(displayHours), Mathf.FloorToInt(displayMinutes), displaySeconds); }
            else
            {

             label.Text = string.Format(
             "{0:F0} : {1:F0}", Mathf.FloorToInt(displayMinutes), displaySeconds);   
            }

        }

        else { runCooldown = false; }

        // This runs after the bar and label were already set above, so they show the reduced time
        // only from the next CountDown tick.
        if (Timer > 0)
        {
            //Get Current date
            System.DateTime currentDate = System.DateTime.Now;

            //Get PlayerPref sysString (Or a game start)
            long tempLong = System.Convert.ToInt64(PlayerPrefs.GetString("sysString"));
            // "sysString" holds a DateTime in binary form written as a decimal string; the whole
            // seconds elapsed since then come off Timer, e.g. 300 left with 90 seconds elapsed
            // leaves 210.
            System.DateTime oldDate = System.DateTime.FromBinary(tempLong);

            //Deduct time between current time and the sysString
            System.TimeSpan difference = currentDate.Subtract(oldDate);

            Timer -= (int)difference.TotalSeconds;
        }
    }

    void OnApplicationPause(bool PauseStat)
    {
        // Only the pause is recorded; the time away is deducted in OnApplicationFocus.
        if (PauseStat) { hasPaused = true; }
    }

    /// <summary>
    /// On regaining focus after a pause the time spent away is taken off the cooldown, using the
    /// same "sysString" timestamp as at start; a focus regained without a pause takes nothing off.
    /// </summary>
    void OnApplicationFocus(bool FocusStat)
    {
        // The deduction counts from the stored timestamp, not from the moment of pausing.
        if (Timer > 0 && FocusStat && hasPaused)
        {
            //Get Current date
            System.DateTime currentDate = System.DateTime.Now;

            //Get PlayerPref sysString (Or a game start)
            long tempLong = System.Convert.ToInt64(PlayerPrefs.GetString("sysString"));
            System.DateTime oldDate = System.DateTime.FromBinary(tempLong);

            //Deduct time between current time and the sysString
            System.TimeSpan difference = currentDate.Subtract(oldDate);

            Timer -= (int)difference.TotalSeconds;
        }
        // Cleared on every regain of focus, so a later focus change without a new pause deducts
        // nothing.
        if (FocusStat) { hasPaused = false; }
    }


    /// <summary>
    /// Called on click. It returns without effect if the shop panel scrolled since the press
    /// recorded by OnMouseDown, if any object named ChallengeProgressBar already exists (so only
    /// one challenge runs across all buttons), or if the balance is not strictly above Cost.
    /// Otherwise it hides the shop, pays Cost, disables the shop and challenge buttons, and spawns
    /// the bar that Update drives.
    /// </summary>
    public void StartChallenge()
    {
        //Prevent boss from being clicked upon when the user is scrolling through the shop
        if (ScrollPanelPosition != ScrollPanel.ScrollPosition) { return; }

        //Make sure there is not a current challenge and that cost is met
        if (!GameObject.Find("ChallengeProgressBar") && ClickerManager.MelonCount > Cost)
        {
            AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
            UIClick.Play();

            //Retrieve the current shop panel and turn it off
            dfPanel panel = GameObject.Find("ChallengePanel").GetComponent<dfPanel>();
            panel.Hide();

            //Deduct melons
            ClickerManager.DeductMelons(Cost);

            //Disable the shop button
            dfButton ShopButton = GameObject.Find("ShopButton").GetComponent<dfButton>();
            // This button and the challenge button stay disabled until Update enables them again
            // on a win or a loss.
            ShopButton.Disable();

            //Disable the challenge button
            dfButton ChallengeButton = GameObject.Find("ChallengeIcon").GetComponent<dfButton>();
            ChallengeButton.Disable();



            //Instantiate progress bar
            GameObject temp = (GameObject)Instantiate(Resources.Load("ChallengeProgressBar"));
            temp.transform.parent = GameObject.Find("UI Root").transform;
            // StartChallenge's guard and Update's per-frame lookup both find the bar by this name.
            temp.name = "ChallengeProgressBar";
            dfProgressBar progressBar = temp.GetComponent<dfProgressBar>();
            progressBar.MinValue = 0;
            progressBar.MaxValue = MaxValue;
            // Starting at half leaves room both ways: with MaxValue 1000 the bar starts at 500,
            // wins at 990 and loses at 0.
            progressBar.Value = MaxValue / 2;

            progressBar.Show();

            //Begin challenge
            runChallenge = true;
            // Zero makes the first Update frame of the challenge add no gain.
            TempMelonHolder = 0f;

            //Turn off challenge icon
            ChallengeIcon.IsVisible = false;

            //Reposition the progress bar
            dfGUIManager manager = progressBar.GetManager();
            Vector3 halfScreenSize = manager.GetScreenSize() / 2;
            // Centres the bar horizontally and places it 117 units plus its own height below the
            // top.
            progressBar.RelativePosition = new Vector3(halfScreenSize.x - progressBar.Width / 2, 117 + progressBar.Height);
        }
    }

    /// <summary>
    /// Starts a cooldown after a challenge or when resuming one; a true Lost selects the shorter
    /// length. It builds the cooldown bar, shows the time, dims and disables the button, and saves
    /// the state.
    /// </summary>
    void OnCooldownStart(bool Lost)
    {
        //Set Cooldown Button Status
        dfButton childButton = GetComponent<dfButton>();
        // Makes room for the bar; OnCooldownEnd takes the 27 units back, and RePositionProgressBar
        // reads the enlarged height.
        childButton.Height += 27;

        //Instantiate cooldown bar
        GameObject temp = (GameObject)Instantiate(Resources.Load("CooldownBar"));
        temp.transform.parent = transform;
        progressBar = temp.GetComponent<dfProgressBar>();

        //Reposition progress bar
        RePositionProgressBar();

        if (!Lost)
        {
            // The cast applies to DPS before the multiplication, so DPS 2.5 gives a Timer of 20
            // while the bar maximum is 25.
            if (!hasSavedLostStatus) { Timer = (int)DPS * 10; }
            progressBar.MaxValue = DPS * 10;
            progressBar.Value = Timer;
        } else
        {
            if (!hasSavedLostStatus) { Timer = (int)DPS * 5; }
            progressBar.MaxValue = DPS * 5;
            progressBar.Value = Timer;
        }

        // Saved now, so a quit before the first tick still resumes the cooldown.
        PlayerPrefs.SetFloat(name + "_timer", Timer);

        dfLabel label = progressBar.gameObject.GetComponentInChildren<dfLabel>();

        float displaySeconds = Timer % 60;

        float displayMinutes = (Timer / 60) % 60;

        float displayHours = (Timer / 3600) % 24;

        if (displayHours >= 1) { label.Text = string.Format(
                "{0:F0} : {1:F0} : {2:F0}", Mathf.FloorToInt(displayHours), Mathf.FloorToInt(displayMinutes), displaySeconds); }
        else { label.Text = string.Format(
                "{0:F0} : {1:F0}", Mathf.FloorToInt(displayMinutes), displaySeconds); }

        //Set Child cooldown button components
        dfLabel[] labels = GetComponentsInChildren<dfLabel>();
        dfSprite[] sprites = GetComponentsInChildren<dfSprite>();
        // Update then keeps the button disabled and leaves only CooldownLabel at full opacity
        // while runCooldown holds.
        childButton.Disable();

        foreach(dfLabel labelz in labels)
        {
            labelz.Opacity = 0.5f;
        }

        foreach (dfSprite spritez in sprites)
        {
            spritez.Opacity = 0.5f;
        }

        runCooldown = true;

        // Saved so Start resumes the cooldown after a restart.
        PlayerPrefs.SetString(name + "_runCooldown", "True");

        // Cleared so the next cooldown computes its Timer from DPS.
        hasSavedLostStatus = false;
    }

    /// <summary>
    /// Centres the bar horizontally on screen and places it below the button, at the button's y
    /// plus twice its height, minus the bar height, plus 3. Does nothing before the bar exists.
    /// </summary>
    void RePositionProgressBar()
    {
        if (progressBar != null)
        {
            dfButton childButton = GetComponent<dfButton>();
            dfGUIManager manager = progressBar.GetManager();
            Vector3 halfScreenSize = manager.GetScreenSize() / 2;
            progressBar.RelativePosition = new Vector3(halfScreenSize.x - progressBar.Width / 2, 
                childButton.RelativePosition.y + (childButton.Height * 2) - progressBar.Height + 3);
        }
    }

    /// <summary>
    /// One tick: waits a second, then, if the cooldown is still running, takes a second off Timer,
    /// saves it and refreshes bar and label. Setting allowCountDown at the end lets
    /// OnCooldownRunning start the next tick, so Timer falls by about one per second.
    /// </summary>
    IEnumerator CountDown()
    {
        yield return new WaitForSeconds(1);

            if (runCooldown == true)
            {
                Timer -= 1;
                PlayerPrefs.SetFloat(name + "_timer", Timer);
                progressBar.Value = Timer;

            dfLabel label = progressBar.gameObject.GetComponentInChildren<dfLabel>();

            float displaySeconds = Timer % 60;

            float displayMinutes = (Timer / 60) % 60;

            float displayHours = (Timer / 3600) % 24;

            if (displayHours >= 1)
            {
                label.Text = string.Format(
                "{0:F0} : {1:F0} : {2:F0}", Mathf.FloorToInt(displayHours), Mathf.FloorToInt(displayMinutes), displaySeconds);
            }
            else { label.Text = string.Format(
                "{0:F0} : {1:F0}", Mathf.FloorToInt(displayMinutes), displaySeconds); }
        }

        // Set even when the cooldown ended during the wait.
        allowCountDown = true;
    }

    /// <summary>
    /// Called every frame from Update while runCooldown is set.
    /// </summary>
    void OnCooldownRunning()
    {
        if (allowCountDown == true && runCooldown == true)
        {
            StartCoroutine(CountDown());

         allowCountDown = false; 
        }

        // The cooldown ends only when the bar value is exactly 0, which is checked each frame.
        if (progressBar.Value == 0) { OnCooldownEnd(); }
    }

    /// <summary>
    /// Undoes OnCooldownStart: it clears and saves the flag, removes the bar, shrinks the button
    /// back by 27 and restores full opacity.
    /// </summary>
    public void OnCooldownEnd()
    {
        runCooldown = false;
        PlayerPrefs.SetString(name + "_runCooldown", "False");

        //Remove the progress bar
        Destroy(progressBar.gameObject);

        //Get the components and reset them
        dfButton childButton = GetComponent<dfButton>();
        childButton.Height -= 27;
        dfLabel[] labels = GetComponentsInChildren<dfLabel>();
        dfSprite[] sprites = GetComponentsInChildren<dfSprite>();
        childButton.Enable();

        foreach (dfLabel labelz in labels)
        {
            labelz.Opacity = 1f;
        }

        foreach (dfSprite spritez in sprites)
        {
            spritez.Opacity = 1f;
        }
    }

    /// <summary>
    /// Each frame, sets the button's look from the balance and the cooldown state, then advances a
    /// running cooldown or challenge.
    /// </summary>
    void Update ()
    {
        //Make sure that the melon count is enough to start the challenge
        if (ClickerManager.MelonCount < Cost)
        {
            // The unaffordable case comes first, so the button is disabled and fully dimmed,
            // cooldown label included, even during a cooldown.
            dfButton childButton = GetComponent<dfButton>();
            childButton.Disable();
            dfLabel[] labels = GetComponentsInChildren<dfLabel>();
            dfSprite[] sprites = GetComponentsInChildren<dfSprite>();

            foreach (dfLabel label in labels)
            {
                label.Opacity = 0.5f;
            }

            foreach (dfSprite sprite in sprites)
            {
                sprite.Opacity = 0.5f;
            }
        }

        //If the user has enough melons for the challenge and it is not cooling down
        else if (GetComponent<dfButton>() && runCooldown == false)
        {
            dfButton childButton = GetComponent<dfButton>();
            childButton.Enable();

            dfLabel[] labels = GetComponentsInChildren<dfLabel>();
            dfSprite[] sprites = GetComponentsInChildren<dfSprite>();

            foreach (dfLabel label in labels)
            {
                label.Opacity = 1;
            }

            foreach (dfSprite sprite in sprites)
            {
                sprite.Opacity = 1;
            }
        }

        else if (GetComponent<dfButton>() && runCooldown == true)
        {
            dfButton childButton = GetComponent<dfButton>();
            childButton.Disable();

            dfLabel[] labels = GetComponentsInChildren<dfLabel>();
            dfSprite[] sprites = GetComponentsInChildren<dfSprite>();

            foreach (dfLabel label in labels)
            {
                label.Opacity = 1;

                // During a cooldown every label except the one named CooldownLabel is dimmed.
                if (label.name != "CooldownLabel") { label.Opacity = 0.5f; }
            }

            foreach (dfSprite sprite in sprites)
            {
                sprite.Opacity = 0.5f;
            }

        }

        if(runCooldown == true) { OnCooldownRunning(); }

        if (runChallenge == true)
        {

            float ExtraMelons = 0;

            //Check if user has received extra melons
            if (TempMelonHolder != 0) { ExtraMelons = ClickerManager.MelonCount - TempMelonHolder; }

            // Found by name each frame, because StartChallenge keeps no reference to the bar.
            dfProgressBar progressBar = GameObject.Find("ChallengeProgressBar").GetComponent<dfProgressBar>();

            progressBar.Value += ExtraMelons;

            // Each frame adds the melons gained since the previous frame and removes DPS / 10.
            // With DPS 20 the bar drains 2 per frame, so at 60 frames per second about 120 melons
            // per second must be earned to hold it steady. Any change in MelonCount counts,
            // including spending.
            progressBar.Value -= (DPS / 10);

            TempMelonHolder = ClickerManager.MelonCount;

            // On a loss the bar is removed, a LostLabel is shown, the buttons are enabled, the
            // result is saved and the shorter cooldown begins.
            if (progressBar.Value <= 0)
            {
                
                Destroy(progressBar.gameObject);

                GameObject temp = (GameObject)Instantiate(Resources.Load("LostLabel"));
                temp.transform.parent = GameObject.Find("UI Root").transform;

                runChallenge = false;

                //Enable the shop button
                dfButton ShopButton = GameObject.Find("ShopButton").GetComponent<dfButton>();
                ShopButton.Enable();

                //Enable the challenge button
                dfButton ChallengeButton = GameObject.Find("ChallengeIcon").GetComponent<dfButton>();
                ChallengeButton.Enable();

                PlayerPrefs.SetString(name + "_didLose", "True");
                OnCooldownStart(true);
            }

            // A win needs 99% of MaxValue, e.g. 990 of 1000.
            if (progressBar.Value >= MaxValue - (MaxValue * 0.01))
            {

                ClickerManager.AddCustomMelonAmount(Reward);

                 Destroy(progressBar.gameObject);

                GameObject temp = (GameObject)Instantiate(Resources.Load("WonLabel"));
                temp.transform.parent = GameObject.Find("UI Root").transform;

                runChallenge = false;

                //Enable the shop button
                dfButton ShopButton = GameObject.Find("ShopButton").GetComponent<dfButton>();
                ShopButton.Enable();

                //Enable the challenge button
                dfButton ChallengeButton = GameObject.Find("ChallengeIcon").GetComponent<dfButton>();
                ChallengeButton.Enable();

                GameObject CombatText = (GameObject)Instantiate(Resources.Load("CombatText"));
                CombatText.transform.parent = GameObject.Find("UI Root").transform;

                dfTweenVector3 CombatTween = CombatText.GetComponent<dfTweenVector3>();
                // The reward text appears with a yellow gradient after a 2 second delay.
                CombatTween.StartDelay = 2f;

                dfLabel CombatLabel = CombatText.GetComponent<dfLabel>();
                CombatLabel.ShowGradient = true;
                CombatLabel.BottomColor = Color.yellow;
                CombatLabel.Text = "+" + Reward.ToString("F0");

                // Saved so a restart resumes the full-length cooldown.
                PlayerPrefs.SetString(name + "_didLose", "False");
                OnCooldownStart(false); 
                
            }
            }
	}
    
    //Hacky way of determining if user was trying to scroll the panel
    void OnMouseDown() { ScrollPanelPosition = ScrollPanel.ScrollPosition; }

    //Used to indicate extra melons that the boss challenge rewarded.
    void InstantiateExtraCombatText(float ExtraMelons)
    {
        GameObject Temp = (GameObject)Instantiate(Resources.Load("CombatText"));
        Temp.transform.parent = GameObject.Find("UI Root").transform;
        dfTweenVector3 CombatTween = Temp.GetComponent<dfTweenVector3>();
        CombatTween.StartDelay = 2f;
        dfLabel CombatLabel = Temp.GetComponent<dfLabel>();

        // Below 10 the text shows one decimal (2.5 shows "+2.5"), below 1000 a whole number, and
        // above that thousands separators.
        if (ExtraMelons < 10) { CombatLabel.Text = "+" + ExtraMelons.ToString("F1"); }
        else if (ExtraMelons < 1000) { CombatLabel.Text = "+" + ExtraMelons.ToString("F0"); }
        else if (ExtraMelons >= 1000) { CombatLabel.Text = "+" + ExtraMelons.ToString("N0"); }
        else if (ExtraMelons >= 1000000) { CombatLabel.Text = "+" + ExtraMelons.ToString("N1"); }
        else if (ExtraMelons >= 1000000000) { CombatLabel.Text = "+" + ExtraMelons.ToString("N2"); }
        else if (ExtraMelons >= 1E+12) { CombatLabel.Text = "+" + ExtraMelons.ToString("N3"); }
    }
}
