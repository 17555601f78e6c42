// Stand-in for the Unity engine's PlayerPrefs: kept in a plain text file, one "key<TAB>value" a line.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class PlayerPrefs {
		static string file = "prefs.txt";
		static Dictionary<string, string> values;

		// Reads the prefs of that file, as a new run of the game does.
		public static void Open (string path) {
			file = path;
			values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t', 2)).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
		}

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					Open (file);
				}
				return values;
			}
		}

		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static int GetInt (string key) { int.TryParse (GetString (key), out int value); return value; }
		public static void SetInt (string key, int value) { SetString (key, value.ToString ()); }
		public static string GetString (string key) { return HasKey (key) ? Values[key] : string.Empty; }
		public static void SetString (string key, string value) { Values[key] = value; }

		public static void Save () {
			File.WriteAllLines (file, Values.Select (p => p.Key + "\t" + p.Value));
		}
	}
}
