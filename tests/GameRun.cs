// Starts the game the way the example does, on a fresh PlayerPrefs file, and drives it with the
// example's typed commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Wraps one run of the game for xUnit tests. Each instance points PlayerPrefs at a new file in a
/// temp folder, routes engine output into Output, resets the engine and starts the host on a map.
/// The static constructor empties that folder before the first run. Tests feed typed commands
/// through Do, read objects by name or path through Obj and its helpers, and can check NoErrors.
/// Parallel runs are off because the engine, its output hook and the environment variable are
/// shared by the whole process.
/// </summary>
public class GameRun {
	public readonly List<string> Output = new List<string>();
	public readonly string Map;
	static readonly string Folder = Path.Combine(Path.GetTempPath(), "tobe-tests");

	static GameRun () {
		if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
		Directory.CreateDirectory(Folder);
	}

	public GameRun (string map = null, SystemLanguage language = SystemLanguage.English, int width = 1280, int height = 720, Action before = null) {
		Map = map ?? ExampleMap();
		// PlayerPrefs reads this variable on every load and write, so each run gets a file of its
		// own; Restart leaves it set and so reuses the file.
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Folder, "prefs-" + Guid.NewGuid() + ".txt"));
		Engine.Output = Output.Add;
		Engine.Reset();
		// Runs after the reset and before the game starts, so it can set state the start will see.
		if (before != null) before();
		Host.Start(Map, width, height, language);
	}

	// A new start of the program on the same PlayerPrefs file.
	public void Restart () { Host.Start(Map); }

	static string ExampleMap () {
		// Climbs from the test binary's folder until a parent holds example/map.txt; past the root
		// GetDirectoryName gives null and Path.Combine throws.
		string dir = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "example", "map.txt"))) dir = Path.GetDirectoryName(dir);
		return Path.Combine(dir, "example", "map.txt");
	}

	public static string TempMap (params string[] rows) {
		string path = Path.Combine(Folder, "map-" + Guid.NewGuid() + ".txt");
		File.WriteAllLines(path, rows);
		return path;
	}

	public GameRun Do (params string[] commands) {
		foreach (string c in commands) Host.Execute(c);
		return this;
	}

	public GameObject Obj (string name) { return Engine.Find(name, true); }
	public T Get<T> (string name) { return Obj(name).GetComponent<T>(); }
	public string Text (string name) { return Get<UILabel>(name).text; }
	public float Alpha (string name) {
		UIWidget w = Get<UIWidget>(name);
		// An object without a UIWidget is read as a UIPanel; a name matching neither throws.
		return w != null ? w.alpha : Get<UIPanel>(name).alpha;
	}
	public Vector3 Position (string name) { return Obj(name).transform.position; }

	public void Step (string direction, int times = 1) {
		// Step("Up", 2) sends hold and release of "Foward Movement" twice, each followed by a 0.6
		// s wait.
		string button = direction == "Up" ? "Foward" : direction == "Down" ? "Back" : direction;
		for (int i = 0; i < times; i++) Do("hold " + button + " Movement", "release " + button + " Movement", "wait 0.6");
	}

	public void EnterLevel (int season = 0, int level = 0) {
		Do("wait 1.2", "click Button - Play", "wait 1.2", "click Button - Classic Mode", "wait 1.2", "click " + season, "wait 1.2",
			"click Grid - Level Buttons/" + level, "wait 1.5");
		Assert.Equal("Season_" + season + "_Level_" + level, Application.loadedLevelName);
	}

	public void NoErrors () {
		// Debug.LogError lines begin with "Error: ", so they fail this check.
		Assert.DoesNotContain(Output, l => l.StartsWith("Exception") || l.StartsWith("Error") || l.StartsWith("No ") || l.Contains("not visible"));
	}
}
