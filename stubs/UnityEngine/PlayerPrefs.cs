// Stand-in for Unity's PlayerPrefs (ints kept in PlayerPrefs.txt in the working directory) and Resources.Load.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string loadedPath;

        // Read at first use, and again whenever the working directory (so the full path) changes.
        static Dictionary<string, int> Values
        {
            get
            {
                string path = Path.GetFullPath("PlayerPrefs.txt");
                if (values == null || path != loadedPath)
                {
                    values = new Dictionary<string, int>();
                    loadedPath = path;
                    if (File.Exists(path))
                    {
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int eq = line.LastIndexOf('=');
                            if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int value))
                            {
                                values[line.Substring(0, eq)] = value;
                            }
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Save();
            }
        }

        static void Save()
        {
            Dictionary<string, int> v = Values;
            File.WriteAllLines(loadedPath, v.Keys.OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + v[k]));
        }
    }

    public static class Resources
    {
        // No art here: a new blank object named by the path.
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }
}
