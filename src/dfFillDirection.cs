using UnityEngine;

/// <summary>
/// Indicates the direction a filling operation should take place
/// </summary>
public enum dfFillDirection
{
    /// <summary>
    /// Horizontal is zero, so it is the default value.
    /// </summary>
    Horizontal,
    Vertical
}
