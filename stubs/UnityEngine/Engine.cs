// Stand-in of the Unity engine: the live scene and the frame loop that the host drives, 60 frames a game second.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameLength = 1f / 60f;

        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static int frames;

        // Game time in seconds; no real time passes.
        internal static double Time
        {
            get { return frames / 60.0; }
        }

        // Empties the scene, the prefabs, the input and the prefs kept in memory, and sets the clock to 0.
        public static void Reset()
        {
            Roots.Clear();
            Resources.Prefabs.Clear();
            Input.Clear();
            PlayerPrefs.Load(null);
            Screen.orientation = ScreenOrientation.AutoRotation;
            frames = 0;
        }

        // One frame: Start for new scripts, Update for the others, then the coroutines and Invoke calls whose time has come.
        public static void Frame()
        {
            frames++;
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().FindAll(b => !b.started)).Count > 0)
            {
                foreach (MonoBehaviour behaviour in fresh)
                {
                    if (behaviour)
                        behaviour.RunStart();
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour)
                    behaviour.Call("Update", null);
            }
            foreach (MonoBehaviour behaviour in Behaviours())
                behaviour.ResumeRoutines(false);
            foreach (MonoBehaviour behaviour in Behaviours())
                behaviour.ResumeRoutines(true);
            Input.Clear();
        }

        // Sends a message, such as OnApplicationPause, to every script in the scene.
        public static void SendToAll(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour)
                    behaviour.Call(methodName, value);
            }
        }

        public static List<T> Components<T>() where T : Component
        {
            return Components<T>(Objects());
        }

        internal static List<T> Components<T>(List<GameObject> objects) where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is T)
                        found.Add((T)component);
                }
            }
            return found;
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            return Components<MonoBehaviour>();
        }

        internal static List<GameObject> Objects()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in Roots.ToArray())
                found.AddRange(Tree(root));
            return found;
        }

        internal static List<GameObject> Tree(GameObject top)
        {
            List<GameObject> found = new List<GameObject> { top };
            for (int i = 0; i < found.Count; i++)
            {
                foreach (Transform child in found[i].transform.children)
                    found.Add(child.gameObject);
            }
            return found;
        }
    }
}
