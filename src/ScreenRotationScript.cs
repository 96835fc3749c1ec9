/*
 * Lets a button toggle screen auto-rotation. Start enables it only if the screen already
 * auto-rotates. Update reapplies the flag every frame, as AutoRotation or a Portrait lock, and
 * swaps the button's enabled or disabled sprite. ToggleAllowRotate only flips the flag, and the
 * next Update applies it.
 */
using UnityEngine;

public class ScreenRotationScript : MonoBehaviour
{
    bool AllowRotate;

    void Start()
    {
        if (Screen.orientation == ScreenOrientation.AutoRotation)
        {
            AllowRotate = true;
        }
        else
        {
            AllowRotate = false;
        }
    }

    void Update ()
    {
        dfButton button = GetComponent<dfButton>();
        if (AllowRotate)
        {
            Screen.orientation = ScreenOrientation.AutoRotation;
            button.BackgroundSprite = "ScreenRotation_Enabled";
        }
        else
        {
            Screen.orientation = ScreenOrientation.Portrait;
            button.BackgroundSprite = "ScreenRotation_Disabled";
        }
	}

    public void ToggleAllowRotate()
    {
        if (AllowRotate)
        {
            AllowRotate = false;
        }
        else
        {
            AllowRotate = true;
        }
    }
}
