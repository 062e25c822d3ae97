// Replacement for the anti-cheat package's obscured types, written from the game's calls. The
// values are kept plain: ObscuredPrefs stores through PlayerPrefs under keys of its own, so a
// plain PlayerPrefs read of the same key name does not see an ObscuredPrefs value.
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public static class ObscuredPrefs {
		const string PREFIX = "Obscured:";

		public static void SetInt (string key, int value) { PlayerPrefs.SetInt(PREFIX + key, value); }
		public static int GetInt (string key, int defaultValue = 0) { return PlayerPrefs.GetInt(PREFIX + key, defaultValue); }
		public static void SetFloat (string key, float value) { PlayerPrefs.SetFloat(PREFIX + key, value); }
		public static float GetFloat (string key, float defaultValue = 0f) { return PlayerPrefs.GetFloat(PREFIX + key, defaultValue); }
		public static void SetBool (string key, bool value) { PlayerPrefs.SetInt(PREFIX + key, value ? 1 : 0); }
		public static bool GetBool (string key, bool defaultValue = false) { return PlayerPrefs.GetInt(PREFIX + key, defaultValue ? 1 : 0) != 0; }
		public static void SetString (string key, string value) { PlayerPrefs.SetString(PREFIX + key, value); }
		public static string GetString (string key, string defaultValue = "") { return PlayerPrefs.GetString(PREFIX + key, defaultValue); }

		public static void SetColor (string key, Color32 value) {
			PlayerPrefs.SetString(PREFIX + key, string.Join(",", value.r, value.g, value.b, value.a));
		}

		public static Color32 GetColor (string key, Color32 defaultValue) {
			string v = PlayerPrefs.GetString(PREFIX + key, null);
			if (v == null) return defaultValue;
			string[] p = v.Split(',');
			return new Color32(byte.Parse(p[0]), byte.Parse(p[1]), byte.Parse(p[2]), byte.Parse(p[3]));
		}
	}

	public struct ObscuredInt {
		readonly int value;
		ObscuredInt (int value) { this.value = value; }
		public static implicit operator ObscuredInt (int value) { return new ObscuredInt(value); }
		public static implicit operator int (ObscuredInt value) { return value.value; }
		public static ObscuredInt operator ++ (ObscuredInt v) { return new ObscuredInt(v.value + 1); }
		public string ToString (string format) { return value.ToString(format, CultureInfo.InvariantCulture); }
		public override string ToString () { return value.ToString(CultureInfo.InvariantCulture); }
	}

	public struct ObscuredFloat {
		readonly float value;
		ObscuredFloat (float value) { this.value = value; }
		public static implicit operator ObscuredFloat (float value) { return new ObscuredFloat(value); }
		public static implicit operator float (ObscuredFloat value) { return value.value; }
		public string ToString (string format) { return value.ToString(format, CultureInfo.InvariantCulture); }
		public override string ToString () { return value.ToString(CultureInfo.InvariantCulture); }
	}
}
