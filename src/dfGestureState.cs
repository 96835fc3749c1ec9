/// <summary>
/// Lists the states a gesture can report, from None to Ended, Cancelled or Failed.
/// </summary>
public enum dfGestureState
{
    None,
    Possible,
    Began,
    Changed,
    Ended,
    Cancelled,
    Failed
}
