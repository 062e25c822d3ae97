// Stand-in for the Unity engine: application, screen, input, time, logging, the device and
// PlayerPrefs. Outside effects (logs, vibration, opened links) print one line each through
// Engine.Output and do nothing else.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

	public enum SystemLanguage { English, Portuguese, Spanish, French, German, Unknown }

	public class HideInInspector : Attribute { }

	public static class Application {
		// Set by the host; the game's ad code is written for phones.
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string loadedLevelName = "";

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) { Engine.RequestScene(name); }

		// Progress stops at 0.9 while allowSceneActivation is false; once it is true the scene
		// loads at the end of the frame.
		public static AsyncOperation LoadLevelAsync (string name) {
			Engine.CheckScene(name);
			Engine.loading = new AsyncOperation { scene = name, progress = 0.9f };
			return Engine.loading;
		}

		public static void OpenURL (string url) { Engine.Log("OpenURL: " + url); }
	}

	public class AsyncOperation {
		internal string scene;
		public float progress;
		public bool allowSceneActivation = true;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Input {
		public static bool GetButton (string buttonName) { return Engine.HeldButtons.Contains(buttonName); }
	}

	public static class Time {
		public static float deltaTime { get { return Engine.FixedStep; } }
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Log(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogWarning (object message) { Engine.Log("Warning: " + message); }
		public static void LogError (object message) { Engine.Log("Error: " + message); }
	}

	public static class Handheld {
		public static void Vibrate () { Engine.Log("Vibrate"); }
	}

	// Kept in a plain text file, one "type key=value" entry a line, written at every change and
	// read again at the next start. The file is named by PLAYERPREFS_PATH, else playerprefs.txt.
	public static class PlayerPrefs {
		static readonly Dictionary<string, KeyValuePair<char, string>> entries = new Dictionary<string, KeyValuePair<char, string>>();

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		internal static void Load () {
			entries.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				int eq = line.IndexOf('=');
				if (line.Length < 3 || eq < 0) continue;
				entries[line.Substring(2, eq - 2)] = new KeyValuePair<char, string>(line[0], Uri.UnescapeDataString(line.Substring(eq + 1)));
			}
		}

		static void Set (string key, char type, string value) {
			entries[key] = new KeyValuePair<char, string>(type, value);
			File.WriteAllLines(FilePath, entries.Select(e => e.Value.Key + " " + e.Key + "=" + Uri.EscapeDataString(e.Value.Value)));
		}

		static string Get (string key, char type) {
			KeyValuePair<char, string> e;
			return entries.TryGetValue(key, out e) && e.Key == type ? e.Value : null;
		}

		public static void SetInt (string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set(key, 's', value); }
		public static int GetInt (string key, int defaultValue = 0) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat (string key, float defaultValue = 0f) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString (string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
	}
}
