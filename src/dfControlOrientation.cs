using UnityEngine;

/// <summary>
/// Indicates the orientation of child controls within their parent
/// </summary>
public enum dfControlOrientation
{
	/// <summary>
	/// Horizontal is zero, so it is the default value.
	/// </summary>
	Horizontal,
	Vertical
}
