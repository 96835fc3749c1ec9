/// <summary>
/// Provides values for the vertical-align style
/// </summary>
public enum dfMarkupVerticalAlign
{
	/// <summary>
	/// Baseline is zero and None is last, so the default is Baseline.
	/// </summary>
	Baseline,
	Top,
	Middle,
	Bottom,
	None
}
