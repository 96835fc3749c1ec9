// Stand-in of the Unity engine: PlayerPrefs kept in a file the host names, or in memory only.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        static string file;

        // Reads the prefs from the file, a line "kind key value" each; null keeps them in memory only.
        public static void Load(string path)
        {
            // Load has no counterpart in Unity's PlayerPrefs; here it also drops every value held
            // in memory.
            file = path;
            Values.Clear();
            if (path == null || !File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t', 3);
                if (parts[0] == "f")
                    Values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
                else if (parts[0] == "i")
                    Values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else
                    Values[parts[1]] = parts[2];
            }
        }

        public static void Save()
        {
            // With no file named, Save keeps nothing, unlike Unity, which writes the prefs to
            // disk.
            if (file == null)
                return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string kind = pair.Value is float ? "f" : pair.Value is int ? "i" : "s";
                lines.Add(kind + "\t" + pair.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", pair.Value));
            }
            File.WriteAllLines(file, lines);
        }

        public static float GetFloat(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is float ? (float)value : 0;
        }

        public static int GetInt(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static string GetString(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }
    }
}
