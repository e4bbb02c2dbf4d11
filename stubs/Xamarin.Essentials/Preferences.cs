// Stand-in for Xamarin.Essentials' Preferences: key/value pairs kept in a JSON file in the app data
// folder (preferences.json, or <sharedName>.json for a named set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Every Get rereads the JSON file and every Set rewrites it under one lock. The overloads that
    /// take a shared name are internal here, while Xamarin.Essentials makes them public, so only
    /// code in this assembly can pick a named set.
    /// </summary>
    public static class Preferences
    {
        #region Fields

        private static readonly object _lock = new object();

        #endregion

        #region Methods

        public static string Get(string key, string defaultValue) => Get(key, defaultValue, null);

        public static bool Get(string key, bool defaultValue) => Get(key, defaultValue, null);

        public static DateTime Get(string key, DateTime defaultValue) => Get(key, defaultValue, null);

        public static void Set(string key, string value) => Set(key, value, null);

        public static void Set(string key, bool value) => Set(key, value, null);

        public static void Set(string key, DateTime value) => Set(key, value, null);

        internal static string Get(string key, string defaultValue, string sharedName)
        {
            return Read(sharedName).TryGetValue(key, out var value) ? value : defaultValue;
        }

        internal static bool Get(string key, bool defaultValue, string sharedName)
        {
            return Read(sharedName).TryGetValue(key, out var value) && bool.TryParse(value, out var result) ? result : defaultValue;
        }

        /// <summary>
        /// Kept as DateTime.ToBinary, so the kind (local or UTC) comes back as it was set.
        /// </summary>
        internal static DateTime Get(string key, DateTime defaultValue, string sharedName)
        {
            return Read(sharedName).TryGetValue(key, out var value) && long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var binary)
                ? DateTime.FromBinary(binary)
                : defaultValue;
        }

        /// <summary>
        /// Setting null removes the key.
        /// </summary>
        internal static void Set(string key, string value, string sharedName)
        {
            lock (_lock)
            {
                var values = Read(sharedName);

                if (value == null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }

                File.WriteAllText(PathOf(sharedName), JsonSerializer.Serialize(values));
            }
        }

        internal static void Set(string key, bool value, string sharedName) => Set(key, value.ToString(), sharedName);

        internal static void Set(string key, DateTime value, string sharedName) => Set(key, value.ToBinary().ToString(CultureInfo.InvariantCulture), sharedName);

        #endregion

        #region Helpers

        private static string PathOf(string sharedName)
        {
            return Path.Combine(FileSystem.AppDataDirectory, (sharedName ?? "preferences") + ".json");
        }

        private static Dictionary<string, string> Read(string sharedName)
        {
            lock (_lock)
            {
                var path = PathOf(sharedName);

                return File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                    : new Dictionary<string, string>();
            }
        }

        #endregion
    }
}
