// Plain stand-in for the anti-cheat toolkit's ObscuredPrefs: the saved values in one plain file
// whose path PREFS_FILE gives (default: prefs.txt in the working folder), so progress is kept from
// one run to the next. The toolkit's obscuring is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        static string Location { get { string p = Environment.GetEnvironmentVariable("PREFS_FILE"); return string.IsNullOrEmpty(p) ? "prefs.txt" : p; } }

        // One "key=value" line each, both escaped.
        static Dictionary<string, string> Load()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (!File.Exists(Location)) return values;
            foreach (string line in File.ReadAllLines(Location))
            {
                int at = line.IndexOf('=');
                if (at > 0) values[Uri.UnescapeDataString(line.Substring(0, at))] = Uri.UnescapeDataString(line.Substring(at + 1));
            }
            return values;
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> values = Load();
            values[key] = value;
            File.WriteAllLines(Location, values.Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value)));
        }

        public static bool HasKey(string key) { return Load().ContainsKey(key); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string text;
            int value;
            return Load().TryGetValue(key, out text) && int.TryParse(text, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }

        public static string GetString(string key, string defaultValue = "")
        {
            string text;
            return Load().TryGetValue(key, out text) ? text : defaultValue;
        }

        public static void SetString(string key, string value) { Set(key, value); }
    }
}
