// The engine's part of a run: it starts the game on the engine stand-in and carries out the
// player's typed commands (taps, held buttons, touch drags, waiting, showing objects).
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	public static void Start (string map, int width = 1280, int height = 720, SystemLanguage language = SystemLanguage.English) {
		Engine.Reset();
		Screen.width = width;
		Screen.height = height;
		Application.systemLanguage = language;
		Scenes.Register(map);
		Engine.Start("Main Menu");
	}

	static void Print (string line) { Engine.Output(line); }

	// Carries out one command line; false when the run should end.
	public static bool Execute (string line) {
		string[] parts = line.Trim().Split(new[] { ' ' }, 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : "";
		try {
			switch (parts[0]) {
			case "": break;
			case "click": Tap(arg); break;
			case "hold": Engine.HeldButtons.Add(arg); Engine.RunFrame(); break;
			case "release": Engine.HeldButtons.Remove(arg); Engine.RunFrame(); break;
			case "touch": Touch(arg, true); break;
			case "drag": Touch(arg, false); break;
			case "lift": Press(TouchArea(), false); Engine.RunFrame(); break;
			case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "show": Show(arg); break;
			case "scene": Print(Application.loadedLevelName + " (language " + Localization.language + ")"); break;
			case "quit": return false;
			default: Print("Unknown command: " + parts[0]); break;
			}
		} catch (FormatException) {
			Print("Not a number: " + arg);
		} catch (CommandException e) {
			Print(e.Message);
		}
		return true;
	}

	class CommandException : Exception { public CommandException (string message) : base(message) { } }

	// A tap reaches an active, visible object whose collider, if it has one, is enabled; a visible
	// child with a collider lies on top of it and takes the tap instead.
	static void Tap (string name) {
		GameObject g = GameObject.Find(name);
		if (g == null) throw new CommandException("No active object named '" + name + "'");
		GameObject target = Hit(g);
		if (!Visible(target)) throw new CommandException("'" + name + "' is not visible");
		Collider collider = target.GetComponent<Collider>();
		if (collider != null && !collider.enabled) throw new CommandException("'" + name + "' does not take taps");
		if (target != g) Print("The tap on '" + name + "' is caught by '" + target.name + "'");
		Press(target, true);
		Press(target, false);
		target.SendMessage("OnClick");
		Engine.RunFrame();
	}

	static void Press (GameObject g, bool down) { g.SendMessage("OnPress", down); }

	static GameObject Hit (GameObject g) {
		for (int i = g.transform.childCount - 1; i >= 0; i--) {
			GameObject child = g.transform.GetChild(i).gameObject;
			if (!child.activeInHierarchy) continue;
			GameObject h = Hit(child);
			Collider c = h.GetComponent<Collider>();
			if (c != null && c.enabled && Visible(h)) return h;
		}
		return g;
	}

	// Widgets and panels multiply their alpha down the hierarchy, as NGUI draws them.
	static bool Visible (GameObject g) {
		float alpha = 1f;
		for (Transform t = g.transform; t != null; t = t.parent) {
			foreach (Component c in t.gameObject.GetComponents()) {
				if (c is UIWidget) alpha *= ((UIWidget)c).alpha;
				if (c is UIPanel) alpha *= ((UIPanel)c).alpha;
			}
		}
		return alpha > 0.001f;
	}

	static GameObject TouchArea () {
		MovementInputControl area = (MovementInputControl)UnityEngine.Object.FindObjectOfType(typeof(MovementInputControl));
		if (area == null) throw new CommandException("No touch area in " + Application.loadedLevelName);
		return area.gameObject;
	}

	static void Touch (string arg, bool press) {
		string[] xy = arg.Split(' ');
		if (xy.Length != 2) throw new FormatException();
		UICamera.lastHit.point = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
		GameObject area = TouchArea();
		if (press) {
			if (!area.GetComponent<Collider>().enabled) throw new CommandException("The touch area does not take touches");
			Press(area, true);
		}
		Engine.RunFrame();
	}

	static void Show (string name) {
		GameObject g = Engine.Find(name, true);
		if (g == null) throw new CommandException("No object named '" + name + "'");
		Print(g.name + " active=" + g.activeInHierarchy + " tag=" + g.tag);
		foreach (Component c in g.GetComponents()) Print("  " + c);
	}
}
