// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in memory and saved as a small text file
// (PlayerPrefs.txt under Application.persistentDataPath) by Save, loaded on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Holds preferences in memory, filling them from PlayerPrefs.txt under
    /// Application.persistentDataPath on first access and writing them back only when Save is
    /// called, with each key stored as one line holding a type letter, the Base64 key and the
    /// Base64 value.
    /// </summary>
    public class PlayerPrefsException : Exception
    {
        public PlayerPrefsException(string error)
            : base(error)
        {
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = new Dictionary<string, object>();
                    Load();
                }
                return _values;
            }
        }

        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key) { return GetString(key, string.Empty); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        // One line a key: type letter, key and value, each part Base64 so any text fits.
        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var pair in Values)
            {
                string type, text;
                if (pair.Value is int)
                {
                    type = "i";
                    text = ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
                }
                else if (pair.Value is float)
                {
                    type = "f";
                    text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
                }
                else
                {
                    type = "s";
                    text = (string)pair.Value;
                }
                sb.Append(type).Append(' ').Append(B64(pair.Key)).Append(' ').Append(B64(text)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString());
        }

        private static void Load()
        {
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var parts = line.Split(' ');
                if (parts.Length != 3)
                {
                    continue;
                }
                var key = UnB64(parts[1]);
                var text = UnB64(parts[2]);
                switch (parts[0])
                {
                    case "i":
                        // A saved number that does not parse makes int.Parse or float.Parse throw;
                        // the exception comes out of whichever accessor first touched Values, and
                        // _values stays partly filled and is not loaded again.
                        _values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    case "f":
                        _values[key] = float.Parse(text, CultureInfo.InvariantCulture);
                        break;
                    default:
                        _values[key] = text;
                        break;
                }
            }
        }

        private static string B64(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        private static string UnB64(string s)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(s));
        }
    }
}
