using UnityEngine;

/// <summary>
/// Indicates the point around which points or sides are arranged
/// </summary>
public enum dfPivotPoint
{
	/// <summary>
	/// Laid out row by row, so the value is row × 3 + column, e.g. MiddleCenter = 4.
	/// </summary>
	TopLeft,
	TopCenter,
	TopRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	BottomLeft,
	BottomCenter,
	BottomRight,
}
