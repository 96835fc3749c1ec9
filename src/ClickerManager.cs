/*
 * Keeps the player's melon balance and income as static state shared with the challenge buttons,
 * which read MelonCount and call AddCustomMelonAmount and DeductMelons. Each change to the balance
 * is written to PlayerPrefs under "Melons_Total" and redrawn on the label named ClickerLabel.
 * Update keeps two coroutines going. CountPerSecond adds the passive income once a second,
 * measures the balance change as melons per second and adjusts the click multiplier. RainMelons
 * spawns background melons in proportion to that rate.
 */
using UnityEngine;
using System.Collections;

public class ClickerManager : MonoBehaviour
{

    #region Static Variables
    
    /// <summary>
    /// Static, so the static methods and ChallengeScript reach them without a reference; the whole
    /// scene shares one set of values.
    /// </summary>
    static float melonCount = 0;
    static float melonsPerSecond = 0;
    static float baseClickValue = 1;
    static float baseCPSValue = 0;
    static float actualMPSValue = 0;
    /// <summary>
    /// Click multiplier, 1 to 3, set from the clicks counted in a one-second window.
    /// </summary>
    static int Multiplier = 1;
    /// <summary>
    /// Clicks since CountPerSecond last reset the count.
    /// </summary>
    static int ClickAmount = 0;
    #endregion

    #region Static Properties
    public static float MelonCount
    {
        get
        {
            return melonCount;
        }
    }


    public static float MelonsPerSecond
    {
        get { return melonsPerSecond; }
    }

    public static float BaseClickValue
    {
        get { return baseClickValue;}

        // The setters save at once so that Start can restore the values.
        set
        {
            baseClickValue = value;
            PlayerPrefs.SetFloat("BaseClickValue", baseClickValue);
        }
    }

    public static float BaseCPSValue
    {
        get { return baseCPSValue;}
        set
        {
            baseCPSValue = value;
           PlayerPrefs.SetFloat("BaseCPSValue", baseCPSValue);
        }
    }

    
    public static float ActualMPSValue
    {
        get {return actualMPSValue;}
        set
        {
            actualMPSValue = value;
            PlayerPrefs.SetFloat("ActualMPSValue", actualMPSValue);
        }
    }

    #endregion

    /// <summary>
    /// Each flag is cleared while its coroutine is pending and set again at that coroutine's end,
    /// so only one of each runs at a time.
    /// </summary>
    bool allowCheckForMPS = true;
    bool allowRainMelons = true;
    bool AllowCheckMultiplier = true;

    /// <summary>
    /// Restores saved values; a stored 0 is treated as absent, so a saved BaseClickValue of 0
    /// leaves the default of 1.
    /// </summary>
    void Start ()
    {
        //Set local properties if there are saved playerprefs
        if (PlayerPrefs.GetFloat("BaseClickValue") != 0f) { baseClickValue = PlayerPrefs.GetFloat("BaseClickValue"); }
        if (PlayerPrefs.GetFloat("BaseCPSValue") != 0f) { baseCPSValue = PlayerPrefs.GetFloat("BaseCPSValue"); }

        if (PlayerPrefs.GetFloat("Melons_Total") != 0)
        {
            melonCount = PlayerPrefs.GetFloat("Melons_Total");
            // The label is only redrawn here when a balance was restored.
            dfLabel melonCountLabel = GameObject.Find("ClickerLabel").GetComponent<dfLabel>();

     if (melonCount < 1000) { melonCountLabel.Text = melonCount.ToString("F0") + " Melons!"; }
     else if (melonCount >= 1000) { melonCountLabel.Text = melonCount.ToString("N0") + " Melons!"; }
     else if (melonCount >= 1000000) { melonCountLabel.Text = melonCount.ToString("N1") + " Melons!"; }
     else if (melonCount >= 1000000000) { melonCountLabel.Text = melonCount.ToString("N2") + " Melons!"; }

 }

        if (PlayerPrefs.GetFloat("ActualMPSValue") != 0f) { actualMPSValue = PlayerPrefs.GetFloat("ActualMPSValue"); }
    }


    /// <summary>
    /// Adds baseClickValue times Multiplier, e.g. 2 × 3 = 6. A click also counts toward ClickAmount
    /// and spawns a "+6" combat text; other calls add silently.
    /// </summary>
    public static void AddMelon (bool isClick)
    {


     dfLabel melonCountLabel = GameObject.Find("ClickerLabel").GetComponent<dfLabel>();


        //Determine how many melons to receive
        float MelonsReceived = baseClickValue * Multiplier;

        if (isClick) {

            ClickAmount++;

                    //Instantiate combat text
        GameObject CombatText = (GameObject)Instantiate(Resources.Load("CombatText"));
        CombatText.transform.parent = GameObject.Find("CombatTextParent").transform;
        dfLabel CombatLabel = CombatText.GetComponent<dfLabel>();
        CombatLabel.Text = "+" + MelonsReceived;



        }

        melonCount +=  MelonsReceived;
        PlayerPrefs.SetFloat("Melons_Total",  melonCount);

     // Below 1000 the balance shows as a whole number, otherwise with thousands separators, e.g.
     // "12,345 Melons!".
     if (melonCount < 1000) { melonCountLabel.Text = melonCount.ToString("F0") + " Melons!"; }
     else if (melonCount >= 1000) { melonCountLabel.Text = melonCount.ToString("N0") + " Melons!"; }
     else if (melonCount >= 1000000) { melonCountLabel.Text = melonCount.ToString("N1") + " Melons!"; }
      else if (melonCount >= 1000000000) { melonCountLabel.Text = melonCount.ToString("N2") + " Melons!"; }
     
    }

    /// <summary>
    /// Adds the amount as given, ignoring Multiplier and ClickAmount.
    /// </summary>
    public static void AddCustomMelonAmount(float Amount)
    {
        melonCount += Amount;
        PlayerPrefs.SetFloat("Melons_Total", melonCount);

        dfLabel melonCountLabel = GameObject.Find("ClickerLabel").GetComponent<dfLabel>();
     if (melonCount < 1000) { melonCountLabel.Text = melonCount.ToString("F0") + " Melons!"; }
     else if (melonCount >= 1000) { melonCountLabel.Text = melonCount.ToString("N0") + " Melons!"; }
     else if (melonCount >= 1000000) { melonCountLabel.Text = melonCount.ToString("N1") + " Melons!"; }
     else if (melonCount >= 1000000000) { melonCountLabel.Text = melonCount.ToString("N2") + " Melons!"; }
    }

    /// <summary>
    /// No balance check is made here, so the stored total goes negative if Amount exceeds it;
    /// StartChallenge checks before calling.
    /// </summary>
    public static void DeductMelons(float Amount)
    {
        melonCount -= Amount;
        PlayerPrefs.SetFloat("Melons_Total", melonCount);

        dfLabel melonCountLabel = GameObject.Find("ClickerLabel").GetComponent<dfLabel>();
     if (melonCount < 1000) { melonCountLabel.Text = melonCount.ToString("F0") + " Melons!"; }
     else if (melonCount >= 1000) { melonCountLabel.Text = melonCount.ToString("N0") + " Melons!"; }
     else if (melonCount >= 1000000) { melonCountLabel.Text = melonCount.ToString("N1") + " Melons!"; }
     else if (melonCount >= 1000000000) { melonCountLabel.Text = melonCount.ToString("N2") + " Melons!"; }
    }
    
    //Helps calculate how many Melons per second user is getting
    void Update ()
    {
        if (allowCheckForMPS == true)
        {
            allowCheckForMPS = false;
            StartCoroutine(CountPerSecond());
        }

        if (allowRainMelons == true)
        {
            allowRainMelons = false;
            StartCoroutine(RainMelons());
        }
    }

    IEnumerator CountPerSecond()
    {
        // Reset at the start of each window, so ClickAmount counts clicks from about the coming
        // second.
        ClickAmount = 0;

        float TempMelonCount = melonCount;

        yield return new WaitForSeconds(1);

        // The passive gain is added and saved, so that a quit keeps it.
        melonCount += baseCPSValue;
        PlayerPrefs.SetFloat("Melons_Total", melonCount);

        // The difference covers everything that happened during the second: passive income,
        // clicks, rewards and spending. Passive income of 3 plus four clicks worth 1 each shows
        // "7.0 per second".
        melonsPerSecond = melonCount - TempMelonCount;

        dfLabel CPSLabel = GameObject.Find("ClickerPerSecondLabel").GetComponent<dfLabel>();

        CPSLabel.Text = melonsPerSecond.ToString("F1") + " per second";

        // Set here, before the multiplier check, so Update starts the next window on the next
        // frame.
        allowCheckForMPS = true;

        bool hasChanged = false;

        //Check the amount of clicks
        if (AllowCheckMultiplier == true)
        {
            AllowCheckMultiplier = false;

    // Checked at most every 2 seconds via Cooldown. Under 5 clicks resets the multiplier to 1, 10
    // or more sets it to 2, and 15 or more then raises it to 3; 5 to 9 clicks keep the current
    // value, so 12 clicks give 2.
    if (ClickAmount < 5 && Multiplier != 1) { Multiplier = 1; hasChanged = true; }
    

    if (ClickAmount >= 10 && Multiplier != 2) { Multiplier = 2; hasChanged = true; }
        

    if (ClickAmount >= 15 && Multiplier != 3) { Multiplier = 3; hasChanged = true; }
           

            StartCoroutine(Cooldown(2));
        }

        //Send feedback of multiplier
        if (hasChanged == true)
        {

            // A floating "X2"-style label appears only when the value changed.
            GameObject MultiplierText = (GameObject)Instantiate(Resources.Load("MultiplierText"));
            MultiplierText.transform.parent = GameObject.Find("UI Root").transform;
            dfLabel MultiplierLabel = MultiplierText.GetComponent<dfLabel>();
            MultiplierLabel.ZOrder = 1;
            MultiplierLabel.Text = "X" + Multiplier;
        }


        dfLabel melonCountLabel = GameObject.Find("ClickerLabel").GetComponent<dfLabel>();


        if (melonCount < 1000) { melonCountLabel.Text = melonCount.ToString("F0") + " Melons!"; }
        else if (melonCount >= 1000) { melonCountLabel.Text = melonCount.ToString("N0") + " Melons!"; }
        else if (melonCount >= 1000000) { melonCountLabel.Text = melonCount.ToString("N1") + " Melons!"; }
        else if (melonCount >= 100000000) { melonCountLabel.TextScale = 42; }
        else if (melonCount >= 1000000000) { melonCountLabel.Text = melonCount.ToString("N2") + " Melons!"; }
    }

    /// <summary>
    /// Re-enables the multiplier check after Timer seconds.
    /// </summary>
    IEnumerator Cooldown(float Timer)
    {
        yield return new WaitForSeconds(Timer);

        AllowCheckMultiplier = true;
    }

    IEnumerator RainMelons()
    {
        yield return new WaitForSeconds(.5f);

        //Get the MPS
        float CappedMPS = MelonsPerSecond; if (CappedMPS > 25) { CappedMPS = 25; }
        // Every half second spawns about half the current rate, capped: a rate of 25 or more gives
        // 13 melons (i < 12.5), a rate of 7 gives 4, and zero or below gives none.
        for(int i = 0; i < CappedMPS /2; i++)
        {
            GameObject Melon = (GameObject)Instantiate(Resources.Load("MelonPrefab"));
            Melon.transform.parent = GameObject.Find("BackgroundMelons").transform;

            // The integer Random.Range excludes its upper bound, so the sorting order is 1, 2 or
            // 3.
            int layerOrder = Random.Range(1, 4);

            SpriteRenderer sprite = Melon.GetComponent<SpriteRenderer>();
            sprite.sortingOrder = layerOrder;
        }
        allowRainMelons = true;
    }
}
