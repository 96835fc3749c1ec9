/// <summary>
/// Once is zero, so a tween whose loop type is left unset runs a single pass.
/// </summary>
public enum dfTweenLoopType
{

    /// <summary>
    /// Indicates that the tween should only run from the start value to the 
    /// end value one time
    /// </summary>
    Once,

    /// <summary>
    /// Indicates that the tween should start back at the beginning after reaching
    /// the end value
    /// </summary>
    Loop,

    /// <summary>
    /// Indicates that the tween should reverse direction at the end from "start"
    /// to "end" and from "end" to "start"
    /// </summary>
    PingPong

}
