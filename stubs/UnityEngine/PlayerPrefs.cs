// Stand-in for Unity's PlayerPrefs (not the real engine): a JSON file in the persistent folder,
// written on each set.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> s_Values;

        private static string filePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(filePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(filePath)) : new Dictionary<string, string>();
                }
                return s_Values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v;
            // Ints are stored as text, so a key set by SetString to non-numeric text throws here,
            // where Unity returns the default.
            return values.TryGetValue(key, out v) ? int.Parse(v) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            File.WriteAllText(filePath, JsonSerializer.Serialize(values));
        }
    }
}
