// Stand-in of the Unity engine: the screen, an orthographic camera, box colliders and ray casts; nothing is drawn.
using System;

namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        AutoRotation
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
        public static ScreenOrientation orientation = ScreenOrientation.AutoRotation;
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return Engine.FrameLength; }
        }
    }

    public class Camera : Component
    {
        // Half the height of the view, in world units.
        public float orthographicSize = 5;

        // The first camera in the scene.
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Engine.Components<Camera>())
                    return camera;
                return null;
            }
        }

        // Orthographic: the screen centre maps to the camera's x and y.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                centre.y + (position.y - Screen.height / 2f) * unitsPerPixel, centre.z + position.z);
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct RaycastHit
    {
        public BoxCollider collider;
    }

    public static class Physics
    {
        // Hits the nearest box collider that the ray passes through ahead of its origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Engine.Components<BoxCollider>())
            {
                Vector3 low = box.transform.position + box.center - box.size / 2;
                Vector3 high = low + box.size;
                float enter = 0, exit = float.MaxValue;
                if (Slab(origin.x, direction.x, low.x, high.x, ref enter, ref exit)
                    && Slab(origin.y, direction.y, low.y, high.y, ref enter, ref exit)
                    && Slab(origin.z, direction.z, low.z, high.z, ref enter, ref exit) && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float origin, float direction, float low, float high, ref float enter, ref float exit)
        {
            if (direction == 0)
                return origin >= low && origin <= high;
            float near = (low - origin) / direction, far = (high - origin) / direction;
            enter = Math.Max(enter, Math.Min(near, far));
            exit = Math.Min(exit, Math.Max(near, far));
            return enter <= exit;
        }
    }

    public static class Debug
    {
        // Nothing is drawn.
        public static void DrawRay(Vector3 start, Vector3 direction, Color color, float duration)
        {
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        // No sound device: it only notes that it played.
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class SpriteRenderer : Component
    {
        public int sortingOrder;
    }
}
