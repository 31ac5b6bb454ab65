// Stands in for Unity's PlayerPrefs: Unity is not on these machines.
// The keys live in a plain file, a key and its value a line: Save writes it, the first use loads it.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> loaded;
		static string file = "PlayerPrefs.txt";

		// The file of the keys: PlayerPrefs.txt in the folder the program starts in, unless another is named.
		public static string path {
			get { return file; }
			set {
				file = value;
				loaded = null;
			}
		}

		static Dictionary<string, string> keys {
			get {
				if (loaded == null) {
					loaded = new Dictionary<string, string> ();
					if (File.Exists (file))
						foreach (string line in File.ReadAllLines (file)) {
							int tab = line.IndexOf ('\t');
							loaded [line.Substring (0, tab)] = line.Substring (tab + 1);
						}
				}
				return loaded;
			}
		}

		public static bool HasKey (string key)
		{
			return keys.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			return keys.TryGetValue (key, out string value) && int.TryParse (value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : 0;
		}

		public static void SetInt (string key, int value)
		{
			keys [key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key)
		{
			return keys.TryGetValue (key, out string value) && float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result) ? result : 0f;
		}

		public static void SetFloat (string key, float value)
		{
			keys [key] = value.ToString ("R", CultureInfo.InvariantCulture);
		}

		public static void DeleteAll ()
		{
			keys.Clear ();
		}

		public static void Save ()
		{
			File.WriteAllLines (file, keys.Select (key => key.Key + "\t" + key.Value));
		}
	}
}
