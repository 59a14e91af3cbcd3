// Stand-in for Unity's PlayerPrefs: ints and strings kept in playerprefs.json under
// Application.persistentDataPath, loaded on first use and written on every set.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly object s_Lock = new object();
        static Dictionary<string, object> s_Values;
        static string s_File;

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue)
        {
            lock (s_Lock) return Values().TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (s_Lock) return Values().TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value ?? "");

        static void Set(string key, object value)
        {
            lock (s_Lock)
            {
                Values()[key] = value;
                var json = new Dictionary<string, JsonElement>();
                foreach (var pair in s_Values) json[pair.Key] = JsonSerializer.SerializeToElement(pair.Value);
                // The whole dictionary is written to disk on each set, whereas Unity keeps changes
                // in memory until PlayerPrefs.Save or application quit.
                File.WriteAllText(s_File, JsonSerializer.Serialize(json));
            }
        }

        // Loads the file on first use, and again if persistentDataPath has changed since.
        static Dictionary<string, object> Values()
        {
            string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
            if (s_Values != null && file == s_File) return s_Values;
            s_File = file;
            s_Values = new Dictionary<string, object>();
            if (File.Exists(file))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                {
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        if (p.Value.ValueKind == JsonValueKind.String) s_Values[p.Name] = p.Value.GetString();
                        else if (p.Value.ValueKind == JsonValueKind.Number && p.Value.TryGetInt32(out int i)) s_Values[p.Name] = i;
                    }
                }
            }
            return s_Values;
        }
    }
}
