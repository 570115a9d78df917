// Stand-in for Xamarin.Essentials.Preferences: key/value settings kept in one JSON file per shared
// name under FileSystem.AppDataDirectory, written through on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        const string DefaultName = "preferences";
        static readonly object Gate = new object();
        static readonly Dictionary<string, Dictionary<string, string>> Stores = new Dictionary<string, Dictionary<string, string>>();

        public static bool ContainsKey(string key) => ContainsKey(key, null);

        public static bool ContainsKey(string key, string sharedName)
        {
            lock (Gate)
            {
                return Load(sharedName).ContainsKey(key);
            }
        }

        public static void Remove(string key) => Remove(key, null);

        public static void Remove(string key, string sharedName)
        {
            lock (Gate)
            {
                if (Load(sharedName).Remove(key))
                {
                    Save(sharedName);
                }
            }
        }

        public static void Clear() => Clear(null);

        public static void Clear(string sharedName)
        {
            lock (Gate)
            {
                Load(sharedName).Clear();
                Save(sharedName);
            }
        }

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);
        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, null);
        public static int Get(string key, int defaultValue) => Get(key, defaultValue, null);
        public static double Get(string key, double defaultValue) => Get(key, defaultValue, null);
        public static float Get(string key, float defaultValue) => Get(key, defaultValue, null);
        public static long Get(string key, long defaultValue) => Get(key, defaultValue, null);
        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, null);

        public static void Set(string key, string value) => Set(key, value, null);
        public static void Set(string key, bool value) => Set(key, value, null);
        public static void Set(string key, int value) => Set(key, value, null);
        public static void Set(string key, double value) => Set(key, value, null);
        public static void Set(string key, float value) => Set(key, value, null);
        public static void Set(string key, long value) => Set(key, value, null);
        public static void Set(string key, DateTime value) => Set(key, value, null);

        public static string Get(string key, string defaultValue, string sharedName) => Read(key, sharedName, out var s) ? s : defaultValue;
        public static bool Get(string key, bool defaultValue, string sharedName) => Read(key, sharedName, out var s) && bool.TryParse(s, out var v) ? v : defaultValue;
        public static int Get(string key, int defaultValue, string sharedName) => Read(key, sharedName, out var s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static double Get(string key, double defaultValue, string sharedName) => Read(key, sharedName, out var s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static float Get(string key, float defaultValue, string sharedName) => Read(key, sharedName, out var s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static long Get(string key, long defaultValue, string sharedName) => Read(key, sharedName, out var s) && long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        // Dates are kept as binary ticks, as the phone keeps them.
        public static DateTime Get(string key, DateTime defaultValue, string sharedName) => Read(key, sharedName, out var s) && long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? DateTime.FromBinary(v) : defaultValue;

        public static void Set(string key, string value, string sharedName)
        {
            // A null string removes the key, as on the phone.
            if (value == null)
            {
                Remove(key, sharedName);
                return;
            }

            Write(key, value, sharedName);
        }

        public static void Set(string key, bool value, string sharedName) => Write(key, value.ToString(), sharedName);
        public static void Set(string key, int value, string sharedName) => Write(key, value.ToString(CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, double value, string sharedName) => Write(key, value.ToString("R", CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, float value, string sharedName) => Write(key, value.ToString("R", CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, long value, string sharedName) => Write(key, value.ToString(CultureInfo.InvariantCulture), sharedName);
        public static void Set(string key, DateTime value, string sharedName) => Write(key, value.ToBinary().ToString(CultureInfo.InvariantCulture), sharedName);

        static bool Read(string key, string sharedName, out string value)
        {
            lock (Gate)
            {
                return Load(sharedName).TryGetValue(key, out value);
            }
        }

        static void Write(string key, string value, string sharedName)
        {
            lock (Gate)
            {
                Load(sharedName)[key] = value;
                Save(sharedName);
            }
        }

        static string PathOf(string sharedName) =>
            Path.Combine(FileSystem.AppDataDirectory, (string.IsNullOrEmpty(sharedName) ? DefaultName : sharedName) + ".json");

        static Dictionary<string, string> Load(string sharedName)
        {
            var name = sharedName ?? string.Empty;
            if (Stores.TryGetValue(name, out var store))
            {
                return store;
            }

            var path = PathOf(sharedName);
            store = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
            Stores[name] = store;
            return store;
        }

        static void Save(string sharedName)
        {
            var path = PathOf(sharedName);
            var temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(Stores[sharedName ?? string.Empty]));
            File.Move(temp, path, true);
        }
    }
}
