/// <summary>
/// Enumeration of possible Drag and Drop states during the drag/drop process
/// </summary>
public enum dfDragDropState
{
	/// <summary>
	/// Indicates that no drag and drop operation is in progress
	/// </summary>
	None,
	/// <summary>
	/// Indicates that the Drag and Drop operation is active
	/// </summary>
	Dragging,
	/// <summary>
	/// Indicates that the Drag Source has been dropped onto a target
	/// </summary>
	Dropped,
	/// <summary>
	/// Indicates that the Drag Source was dropped onto a target that would 
	/// not accept the object(s) being dragged
	/// </summary>
	Denied,
	/// <summary>
	/// Indicates that the drag/drop operation was cancelled
	/// </summary>
	Cancelled,
	/// <summary>
	/// Indicates that the Drag Source was dropped without being over an
	/// acceptable drop target.
	/// </summary>
	CancelledNoTarget
}
