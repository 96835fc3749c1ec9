// Replacement of the Daikon Forge GUI controls: the labels, buttons, panels, sprites, progress bars and GUI manager.
using UnityEngine;

public class dfLabel : dfControl
{
    public string Text { get; set; } = "";
    public float TextScale { get; set; } = 1;
    public bool ShowGradient { get; set; }
    public Color BottomColor { get; set; }
}

public class dfButton : dfControl
{
    public string BackgroundSprite { get; set; }
}

public class dfPanel : dfControl
{
}

public class dfScrollPanel : dfControl
{
    public Vector2 ScrollPosition { get; set; }
}

public class dfSprite : dfControl
{
}

public class dfProgressBar : dfControl
{
    float value;

    public float MinValue { get; set; }
    public float MaxValue { get; set; } = 1;

    // Kept between MinValue and MaxValue.
    public float Value
    {
        get { return value; }
        set { this.value = System.Math.Max(MinValue, System.Math.Min(MaxValue, value)); }
    }
}

public class dfGUIManager : MonoBehaviour
{
    public Vector2 GetScreenSize()
    {
        return new Vector2(Screen.width, Screen.height);
    }
}
