/// <summary>
/// Provides values for the underline, overline, and line-through styles
/// </summary>
public enum dfMarkupTextDecoration
{
	/// <summary>
	/// Not flags: Underline | Overline equals LineThrough, so decorations cannot be combined.
	/// </summary>
	None,
	Underline,
	Overline,
	LineThrough
}
