/// <summary>
/// Determines whether a Tween should play Forward or Reverse
/// </summary>
public enum dfPlayDirection
{
    /// <summary>
    /// Indicates that the tween should play normally
    /// </summary>
    Forward,

    /// <summary>
    /// Indicates that the tween should play in reverse (play backwards)
    /// </summary>
    Reverse
}
