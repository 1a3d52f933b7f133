// Stands in for Anti-Cheat Toolkit's ObscuredPrefs: PlayerPrefs whose keys and values are stored masked (XOR with a fixed key, base64).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        private static readonly byte[] maskKey = Encoding.UTF8.GetBytes("ObscuredPrefs");

        private static string Mask(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            for (int i = 0; i < bytes.Length; i++) bytes[i] ^= maskKey[i % maskKey.Length];
            return Convert.ToBase64String(bytes);
        }

        private static string Unmask(string text)
        {
            byte[] bytes = Convert.FromBase64String(text);
            for (int i = 0; i < bytes.Length; i++) bytes[i] ^= maskKey[i % maskKey.Length];
            return Encoding.UTF8.GetString(bytes);
        }

        private static void Set(string key, string value) { PlayerPrefs.SetString(Mask(key), Mask(value)); }

        /// <summary>
        /// Unlike Anti-Cheat Toolkit's ObscuredPrefs, no integrity data is stored and no alteration
        /// callback exists, so an edited value that still parses is simply returned.
        /// </summary>
        private static string Get(string key)
        {
            string value = PlayerPrefs.GetString(Mask(key), string.Empty);
            return value.Length == 0 ? null : Unmask(value);
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetLong(string key, long value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s" + value); }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static long GetLong(string key, long defaultValue)
        {
            long value;
            return long.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            float value;
            return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            string value = Get(key);
            return value != null && value.StartsWith("s") ? value.Substring(1) : defaultValue;
        }

        public static bool HasKey(string key) { return PlayerPrefs.HasKey(Mask(key)); }
        public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(Mask(key)); }
        public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
    }
}
