/*
 * Runs one upgrade button whose GameObject name has the form number_title. The number sets the
 * button's ZOrder and the title its label. Start restores the level from PlayerPrefs, rebuilds the
 * cost and fills the value, level, cost and title labels. AddUpgrade spends melons, raises the
 * level and cost, and saves the level. It then adds Value to ClickerManager's per-second values
 * or, when AlterCPS is false, to its click value. Update dims and disables the button whenever
 * melons fall short of Cost.
 */
using System;
using UnityEngine;

public class UpgradeScript : MonoBehaviour
{
    string Name;
    public float Value;
    public int Level;
    public float cost;

    /// <summary>
    /// When true, Value is added to both per-second values. When false, it is added to the click
    /// value.
    /// </summary>
    public bool AlterCPS = true;

    public float Cost
    {
        get { return cost; }
        set { cost = value; }
    }

    dfLabel ValueLabel;
    dfLabel ValueTitle;
    dfLabel LevelLabel;
    dfLabel CostLabel;
    dfLabel TitleLabel;
    dfScrollPanel ScrollPanel;
    /// <summary>
    /// Set when the scroll panel moved between OnMouseDown and AddUpgrade. It blocks the purchase
    /// until the next press clears it.
    /// </summary>
    bool hasChanged;
    private Vector2 ScrollPanelPosition;

    private void Start()
    {
        ScrollPanel = transform.parent.GetComponent<dfScrollPanel>();
        // For example, "3_Farm" gives ZOrder 3 and the title "Farm". A name without an underscore,
        // or with a non-numeric first part, throws here.
        string[] NameArray = this.name.Split('_');
        Name = NameArray[1];
        int Number = Int32.Parse(NameArray[0]);
        dfButton button = GetComponent<dfButton>();
        button.ZOrder = Number;
        //level logic for a number of different upgrades
        Level = PlayerPrefs.GetInt(this.name + "_Level");
        // Level 0 keeps the base cost, since i = 0 adds nothing. Level 2 applies ×1.25 and then
        // ×1.5, so 100 becomes 187.5, the same result as two calls to AddUpgrade.
        for (int i = 0; i <= Level; i++)
        {
            float CostIncrease = Cost * .25f * i;
            Cost += CostIncrease;
        }

        dfLabel[] Labels = GetComponentsInChildren<dfLabel>();
        foreach (var label in Labels)
        {
            if (label.gameObject.name == "Value_Label")
            {
                ValueLabel = label;
            }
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
            if (label.gameObject.name == "Value_Title")
            {
                ValueTitle = label;
            }
        }

        // Per-second upgrades show Value with one decimal below 1 (0.5 shows as "+0.5"), as a
        // whole number below 1000, and with group separators above that. Click upgrades show "+1"
        // per Click whatever Value is.
        if (AlterCPS)
        {
            if (Value < 1)
            {
                ValueLabel.Text = "+" + Value.ToString("F1");
                ValueTitle.Text = "MPS";
            }
            else if (Value < 1000)
            {
                ValueLabel.Text = "+" + Value.ToString("F0");
                ValueTitle.Text = "MPS";
            }
            else if (Value >= 1000)
            {
                ValueLabel.Text = "+" + Value.ToString("N0");
                ValueTitle.Text = "MPS";
            }
        }
        else
        {
            if (Value < 1)
            {
                ValueLabel.Text = "+1";
                ValueTitle.Text = "Click";
            }
            else
            {
                ValueLabel.Text = "+1";
                ValueTitle.Text = "Click";
            }
        }

        LevelLabel.Text = Level.ToString("F0");
        // Costs below 1000 print with no decimals, and from 1000 up with group separators.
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

        TitleLabel.Text = this.Name;
    }

    /// <summary>
    /// Purchase handler. It compares the scroll position stored by OnMouseDown, so a press that
    /// dragged the list buys nothing.
    /// </summary>
    public void AddUpgrade()
    {
        if (ScrollPanelPosition != ScrollPanel.ScrollPosition)
            hasChanged = true;

        if (ClickerManager.MelonCount < Cost || hasChanged)
        {
            return;
        }

        ClickerManager.DeductMelons(Cost);
        Level += 1;
        // The increase grows with the new level. From 100 at Level 0, the next two buys make it
        // 125 and then 187.5.
        float CostIncrease = Cost * .25f * Level;
        Cost += CostIncrease;

        // Saved under the full object name, such as "3_Farm_Level", which Start reads back.
        PlayerPrefs.SetInt(this.name + "_Level", Level);

        if (AlterCPS)
        {
            // Both the base and the actual per-second values grow by Value.
            ClickerManager.BaseCPSValue += Value;
            ClickerManager.ActualMPSValue += Value;
        }
        else // changes to click upgrade
        {
            ClickerManager.BaseClickValue += Value;
        }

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

        AudioSource UIClick = GameObject.Find("UIClick").GetComponent<AudioSource>();
        UIClick.Play();

    }

    void Update()
    {
        // Checked every frame, so the button and all child labels and sprites dim to half opacity
        // as soon as melons drop below Cost.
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
        // Captured when the press starts and compared in AddUpgrade.
        ScrollPanelPosition = ScrollPanel.ScrollPosition;
        hasChanged = false;
    }
}
