/// <summary>
///  Provides values for horizontal alignment of blocks
/// </summary>
public enum dfMarkupTextAlign
{
    /// <summary>
    /// Values mirror the CSS text-align keywords left, right, center and justify.
    /// </summary>
    Left,
    Right,
    Center,
    Justify
}
