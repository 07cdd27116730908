// Stands in for UnityEngine.PlayerPrefs: the player's saved strings and ints, held in memory and
// written to a JSON file by Save. The file is FilePath (by default PlayerPrefs.json in the user's
// local application data folder, under "Game"); a test points it at a file of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static string filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game", "PlayerPrefs.json");
        private static Dictionary<string, object> values;

        /// <summary>
        /// Setting it drops what is held in memory; the values are read from the new file when next
        /// asked for.
        /// </summary>
        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                values = null;
            }
        }

        /// <summary>
        /// "" when the key holds no string.
        /// </summary>
        public static string GetString(string key)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllText(filePath, JsonSerializer.Serialize(Values));
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(filePath))
                    {
                        foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(filePath)))
                        {
                            values[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
                        }
                    }
                }
                return values;
            }
        }
    }
}
