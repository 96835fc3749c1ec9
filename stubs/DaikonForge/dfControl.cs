// Replacement of the Daikon Forge GUI controls: the base control, with size, position, opacity, enabled and visible state.
using UnityEngine;

public class dfControl : MonoBehaviour
{
    public float Width { get; set; }
    public float Height { get; set; }
    public Vector3 RelativePosition { get; set; }
    public float Opacity { get; set; } = 1;
    public int ZOrder { get; set; }
    public bool IsEnabled { get; set; } = true;

    // A hidden control stays in the scene.
    public bool IsVisible { get; set; } = true;

    public void Enable()
    {
        IsEnabled = true;
    }

    public void Disable()
    {
        IsEnabled = false;
    }

    public void Show()
    {
        IsVisible = true;
    }

    public void Hide()
    {
        IsVisible = false;
    }

    // The dfGUIManager on this object or the nearest one above it.
    public dfGUIManager GetManager()
    {
        for (Transform node = transform; node != null; node = node.parent)
        {
            dfGUIManager manager = node.GetComponent<dfGUIManager>();
            if (manager)
                return manager;
        }
        return null;
    }
}
