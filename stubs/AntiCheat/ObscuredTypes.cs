// Replacement for the anti-cheat package's obscured types, written from the game's calls.
// ObscuredPrefs keeps each key and value obscured in PlayerPrefs (XOR with a crypto key of its
// own, then Base64) and reads an entry that does not decode as missing. The others stay plain.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public static class ObscuredPrefs {
		const string CRYPTO_KEY = "TobeObscuredPrefs";

		static byte[] Xor (byte[] bytes) {
			for (int i = 0; i < bytes.Length; i++) bytes[i] ^= (byte)CRYPTO_KEY[i % CRYPTO_KEY.Length];
			return bytes;
		}

		static string Encode (string text) { return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text))); }

		// The prefs file ends a key at its first '=', so a key keeps no Base64 padding.
		static string Key (string key) { return Encode(key).TrimEnd('='); }

		public static void SetString (string key, string value) { PlayerPrefs.SetString(Key(key), Encode(value)); }

		public static string GetString (string key, string defaultValue = "") {
			string stored = PlayerPrefs.GetString(Key(key), null);
			try { return stored == null ? defaultValue : Encoding.UTF8.GetString(Xor(Convert.FromBase64String(stored))); }
			catch (FormatException) { return defaultValue; }
		}

		public static void SetInt (string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}
		public static void SetFloat (string key, float value) { SetString(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static float GetFloat (string key, float defaultValue = 0f) {
			float value;
			return float.TryParse(GetString(key, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}
		public static void SetBool (string key, bool value) { SetInt(key, value ? 1 : 0); }
		public static bool GetBool (string key, bool defaultValue = false) { return GetInt(key, defaultValue ? 1 : 0) != 0; }

		public static void SetColor (string key, Color32 value) { SetString(key, string.Join(",", value.r, value.g, value.b, value.a)); }

		public static Color32 GetColor (string key, Color32 defaultValue) {
			string v = GetString(key, null);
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
