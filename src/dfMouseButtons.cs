using UnityEngine;
using System;	

/// <summary>
/// Enumeration of the mouse buttons to be used as a FlagsEnum
/// for specifying driven buttons on different platforms.
/// </summary>
[Flags]
public enum dfMouseButtons : int
{
	/// <summary>
	/// No mouse buttons
	/// </summary>
	None    = 0,

	/// <summary>
	/// The Left mouse button
	/// </summary>
	Left    = 1 << 0,

	/// <summary>
	/// The Right mouse button
	/// </summary>
	Right   = 1 << 1,

	/// <summary>
	/// The middle mouse button
	/// </summary>
	Middle  = 1 << 2
}
