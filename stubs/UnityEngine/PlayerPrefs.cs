// Stand-in for UnityEngine.PlayerPrefs: values kept in a file under Application.persistentDataPath,
// written by Save and read again after Host.Reset.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		internal static Dictionary<string, string> values;

		private static string file {
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, string> load() {
			if (values == null) {
				values = new Dictionary<string, string>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int tab = line.IndexOf('\t');
						values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return values;
		}

		public static bool HasKey(string key) {
			return load().ContainsKey(key);
		}

		public static string GetString(string key, string defaultValue = "") {
			string value;
			return load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return HasKey(key) ? int.Parse(GetString(key), CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			return HasKey(key) ? float.Parse(GetString(key), CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetString(string key, string value) {
			load()[key] = value;
		}

		public static void SetInt(string key, int value) {
			SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value) {
			SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in load()) {
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}
}
