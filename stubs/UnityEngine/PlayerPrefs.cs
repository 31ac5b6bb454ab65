// Stands in for Unity's PlayerPrefs: Unity is not on these machines.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> keys = new Dictionary<string, string> ();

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
	}
}
