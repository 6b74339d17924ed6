// The host's part, which the Unity engine plays for the game: it loads scene 0, runs the frame loop
// at 60 frames a second and turns the commands below into the player's input.
//   wait S | click NAME | press NAME | move X Y | release | key K | send NAME METHOD [ARG] | show NAME
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Host
{
	/// <summary>The uGUI buttons of the loaded scene and the call that the scene wires to each.</summary>
	public static readonly Dictionary<GameObject, (GameObject target, string method, object arg)> Ui = new Dictionary<GameObject, (GameObject, string, object)> ();

	/// <summary>
	/// Scenes register only on the first start; the button table is emptied before Engine.Start
	/// loads scene 0, whose builder refills it.
	/// </summary>
	public static void Start ()
	{
		if (Engine.Scenes.Count == 0)
			Scenes.Register ();
		Ui.Clear ();
		Engine.Start ();
	}

	public static void Run (TextReader input)
	{
		for (string line; (line = input.ReadLine ()) != null;)
			Command (line);
	}

	public static void Run (string script) => Run (new StringReader (script));

	public static void Command (string line)
	{
		string [] a = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a [0].StartsWith ("#"))
			return;
		// The lookup runs for every command that has a second word; only the four commands that
		// act on an object stop when that word names nothing.
		GameObject g = a.Length > 1 ? Find (a [1]) : null;
		if (g == null && a [0] is "click" or "press" or "send" or "show") {
			Engine.Out.WriteLine ("No object named " + a [1]);
			return;
		}
		switch (a [0]) {
		case "wait":
			// The 1e-4 slack stops float drift from adding a frame: wait 1 at 60 frames a second
			// runs exactly 60 steps, and wait 0 runs none.
			for (float t = 0f; t < Number (a [1]) - 1e-4f; t += Engine.frameTime)
				Engine.Step ();
			break;
		case "click":
			// An active, registered uGUI button is selected and makes its call at once; the press
			// and release still follow, so a collider at that spot also sees the mouse.
			if (Ui.TryGetValue (g, out var call) && g.activeInHierarchy) {
				EventSystem.current.currentSelectedGameObject = g;
				call.target.SendMessage (call.method, call.arg);
			}
			Press (g);
			Release ();
			break;
		case "press":
			Press (g);
			break;
		case "move":
			var to = new Vector3 (Number (a [1]), Number (a [2]));
			Vector3 from = Camera.main.ScreenToWorldPoint (Engine.mouse);
			// One frame per tenth of a world unit, and at least one: going from (0, 0) to (3, 4)
			// covers 5 units in 50 steps. The held state is kept, so a move after press drags.
			int steps = Math.Max (1, (int)Math.Ceiling (Math.Sqrt (Math.Pow (to.x - from.x, 2) + Math.Pow (to.y - from.y, 2)) / 0.1));
			for (int i = 1; i <= steps; i++) {
				Engine.mouse = Camera.main.WorldToScreenPoint (from + (to - from) * ((float)i / steps));
				Engine.Step ();
			}
			break;
		case "release":
			Release ();
			break;
		case "key":
			// The key is held for one frame only, so GetKeyDown sees it on that frame.
			Engine.keys.Add (Enum.Parse<KeyCode> (a [1]));
			Engine.Step ();
			Engine.keys.Clear ();
			break;
		case "send":
			// The argument is tried as an int, then as an invariant float, else kept as text: 3
			// gives int 3, and 2.5 gives a float.
			g.SendMessage (a [2], a.Length < 4 ? null : int.TryParse (a [3], out int n) ? n : float.TryParse (a [3], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : a [3]);
			break;
		case "show":
			Show (g);
			break;
		default:
			Engine.Out.WriteLine ("Unknown command: " + line);
			break;
		}
	}

	/// <summary>An active object of that name, else an inactive one.</summary>
	public static GameObject Find (string name) =>
		Engine.All.FirstOrDefault (o => o.name == name && o.activeInHierarchy) ?? Engine.All.FirstOrDefault (o => o.name == name);

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static void Press (GameObject g)
	{
		// The step picks the nearest enabled collider under the object's centre, which need not be
		// g's own.
		Engine.mouse = Camera.main.WorldToScreenPoint (g.transform.position);
		Engine.mouseHeld = true;
		Engine.Step ();
	}

	static void Release ()
	{
		Engine.mouseHeld = false;
		Engine.Step ();
	}

	static void Show (GameObject g)
	{
		Transform t = g.transform;
		Engine.Out.WriteLine ($"{g.name}: {(g.activeInHierarchy ? "active" : "inactive")}, position {t.position}, scale {t.localScale}, rotation {t.eulerAngles}, tag {g.tag}");
		foreach (Component c in g.GetComponents<Component> ()) {
			var parts = new List<string> ();
			// The walk stops before Component, so each level's public members, such as Behaviour's
			// enabled, are listed, but name, gameObject and transform are not.
			for (Type type = c.GetType (); type != typeof (Component); type = type.BaseType) {
				const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
				parts.AddRange (type.GetFields (flags).Select (f => f.Name + " " + Text (f.GetValue (c))));
				parts.AddRange (type.GetProperties (flags).Where (p => p.GetIndexParameters ().Length == 0).Select (p => p.Name + " " + Text (p.GetValue (c))));
			}
			Engine.Out.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", parts));
		}
	}

	/// <summary>
	/// Strings are matched before IEnumerable so they print as text, not as bracketed characters.
	/// </summary>
	static string Text (object v) => v switch {
		null => "none",
		string s => s,
		IEnumerable e => "[" + string.Join (" ", e.Cast<object> ().Select (Text)) + "]",
		_ => v.ToString (),
	};
}
