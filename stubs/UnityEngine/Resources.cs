// Stand-in of the Unity engine: prefabs for Resources.Load, registered by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        // Takes the object out of the live scene and keeps it as a prefab under that name.
        public static void Add(string path, GameObject prefab)
        {
            Engine.Roots.Remove(prefab);
            Prefabs[path] = prefab;
        }

        public static Object Load(string path)
        {
            GameObject prefab;
            Prefabs.TryGetValue(path, out prefab);
            return prefab;
        }
    }
}
