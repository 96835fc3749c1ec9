// Replacement of the Daikon Forge GUI library: empty types that the first commit's interfaces and delegates name.
using System;

public class dfList<T>
{
}

public class dfRenderData
{
}

public class dfTouchInfo
{
}

public class dfEventCategoryAttribute : Attribute
{
    public dfEventCategoryAttribute(string category)
    {
    }
}

public class dfMouseEventArgs
{
}

public class dfKeyEventArgs
{
}

public class dfTouchEventArgs
{
}

public class dfDragEventArgs
{
}

public class dfFocusEventArgs
{
}

public class dfGestureBase
{
}
