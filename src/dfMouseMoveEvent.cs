/// <summary>
/// Declares the event handler delegates used by the UI controls. All but the gesture delegate carry
/// a dfEventCategory attribute naming their group, and most take the originating dfControl as the
/// first argument.
/// </summary>
[dfEventCategory("Mouse Input")]
public delegate void MouseEventHandler( dfControl control, dfMouseEventArgs mouseEvent );

[dfEventCategory("Keyboard Input")]
public delegate void KeyPressHandler( dfControl control, dfKeyEventArgs keyEvent );

[dfEventCategory("Mouse Input")]
public delegate void ControlMultiTouchEventHandler( dfControl control, dfTouchEventArgs touchData );

[dfEventCategory("Drag and Drop")]
public delegate void DragEventHandler( dfControl control, dfDragEventArgs dragEvent );

[dfEventCategory("Focus")]
public delegate void FocusEventHandler( dfControl control, dfFocusEventArgs args );

[dfEventCategory("Child Controls")]
public delegate void ChildControlEventHandler( dfControl container, dfControl child );

[dfEventCategory("General")]
public delegate void ControlCallbackHandler( dfControl control );

/// <summary>
/// Unlike PropertyChangedEventHandler, this delegate types its sender as object, not dfControl.
/// </summary>
[dfEventCategory("Properties")]
public delegate void ValueChangedEventHandler<T>( object sender, T value );

[dfEventCategory("Properties")]
public delegate void PropertyChangedEventHandler<T>( dfControl control, T value );

[dfEventCategory("Animation Events")]
public delegate void TweenNotification( dfTweenPlayableBase sender );

/// <summary>
/// Constrained to dfGestureBase subclasses, so handlers receive the concrete gesture type without a
/// cast.
/// </summary>
public delegate void dfGestureEventHandler<T>( T gesture ) where T : dfGestureBase;
