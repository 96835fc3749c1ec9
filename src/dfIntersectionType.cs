using UnityEngine;

/// <summary>
/// Indicates the relationship between two shapes
/// </summary>
public enum dfIntersectionType
{
	/// <summary>
	/// Indicates that the two shapes do not intersect at all
	/// </summary>
	None,
	/// <summary>
	/// Indicates that the target is completely contained by the shape
	/// </summary>
	Inside,
	/// <summary>
	/// Indicates that the target and shape intersect, but neither is completely
	/// contained within the other
	/// </summary>
	Intersecting
}
