// Headless stand-in of the Unity engine: PlayerPrefs, kept for real in a file (PlayerPrefs.json) under
// Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        // key -> "s:" / "i:" / "f:" + value
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    values = new Dictionary<string, string>();
                    loadedFrom = path;
                    if (File.Exists(path))
                    {
                        try { values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? values; }
                        catch (Exception e) { Debug.LogError("PlayerPrefs: cannot read " + path + ": " + e.Message); }
                    }
                }
                return values;
            }
        }

        // Forgets what was read, so the next call reads the file of the current persistentDataPath.
        internal static void Reload()
        {
            values = null;
            loadedFrom = null;
        }

        private static void Write()
        {
            Dictionary<string, string> v = Values;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(v));
        }

        private static bool TryGet(string key, char kind, out string value)
        {
            value = null;
            string raw;
            if (key == null || !Values.TryGetValue(key, out raw) || raw.Length < 2 || raw[0] != kind) return false;
            value = raw.Substring(2);
            return true;
        }

        private static void Set(string key, char kind, string value)
        {
            Values[key] = kind + ":" + value;
            // Each set writes the whole file at once in this stub, whereas Unity keeps changes in
            // memory and writes them only on Save or when the application quits.
            Write();
        }

        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return TryGet(key, 's', out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            int i;
            return TryGet(key, 'i', out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
        }

        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v;
            float f;
            return TryGet(key, 'f', out v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
        }

        public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (key != null && Values.Remove(key)) Write();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Write();
        }

        public static void Save() { Write(); }
    }
}
