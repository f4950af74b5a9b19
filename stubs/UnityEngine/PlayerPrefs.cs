// Stand-in for Unity's PlayerPrefs: kept in memory, written to a plain file on Save and read back at
// first use. The file is named by the environment setting PLAYERPREFS_FILE, by default PlayerPrefs.txt
// in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('\t')))
                        {
                            int tab = line.IndexOf('\t');
                            values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static void DeleteAll() => Values.Clear();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));

        /// <summary>Forgets what is in memory, so the next read comes from the file, as after a restart.</summary>
        public static void Reload() => values = null;
    }
}
