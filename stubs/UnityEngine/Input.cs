// Stand-in of the Unity engine: touches, keys and the mouse, set by the host for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        Mouse0,
        Mouse1
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static readonly List<Touch> Touches = new List<Touch>();
        public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static int touchCount
        {
            get { return Touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return Touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return KeysDown.Contains(key);
        }

        // A key pressed this frame is also held this frame.
        public static bool GetKey(KeyCode key)
        {
            return KeysDown.Contains(key);
        }

        internal static void Clear()
        {
            Touches.Clear();
            KeysDown.Clear();
        }
    }
}
