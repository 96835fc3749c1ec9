using UnityEngine;

/// <summary>
/// Indicates how the text control should calculate the resulting text scale
/// </summary>
public enum dfTextScaleMode
{

	/// <summary>
	/// Leave the PointsSize property alone and do not scale the result due to:
	/// 	- Display resolution
	/// 	- Control size
	/// </summary>
	None,

	/// <summary>
	/// Calculate PointsSize based on the label's size relative to its box. Used
	/// for implementing things such as auto-sizing text.
	/// </summary>
	ControlSize,

	/// <summary>
	/// Adjust the displayed font scale based on the current display resolution
	/// </summary>
	ScreenResolution

}
