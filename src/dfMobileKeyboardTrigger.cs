/// <summary>
/// Enumeration of possible triggers for showing the native virtual keyboard
/// on mobile platforms that support it
/// </summary>
public enum dfMobileKeyboardTrigger
{
	/// <summary>
	/// Manual is zero, so it is the default trigger.
	/// </summary>
	Manual,
	ShowOnFocus,
	ShowOnClick
}
