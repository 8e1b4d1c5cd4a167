// The start: an example that does the engine's part. It lays out the level that its argument picks
// (default 1) and plays it from typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// The same list is printed at start and after any command that cannot be read.
	/// </summary>
	public const string Commands = "press METHOD | click X Y | key left|right|up|down SECONDS | drag X1 Y1 X2 Y2 | wait SECONDS | show";

	public static void Main(string[] args) {
		Level.Build(args.Length > 0 ? int.Parse(args[0]) : 1);
		Console.WriteLine("commands: " + Commands);
		string line;
		// ReadLine gives null when the input ends, which ends the program.
		while ((line = Console.ReadLine()) != null) { Run(line); }
	}

	/// <summary>Carries out one typed command; one that cannot be read is said so.</summary>
	public static void Run(string line) {
		// Empty entries are dropped, so repeated spaces are fine. A blank line leaves w empty, and
		// w[0] then throws IndexOutOfRangeException, which the catch below reports.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w[0]) {
			case "press": Press(w[1]); break;
			case "click":
				// The button is down for exactly one frame and up for the next, so
				// GetMouseButtonDown is true on one frame only.
				Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
				Input.mouseDown = true;
				Engine.Play(Engine.Step);
				Input.mouseDown = false;
				Engine.Play(Engine.Step);
				break;
			case "key":
				// The word gets Arrow appended and is matched ignoring case, so left gives
				// LeftArrow; any other word throws ArgumentException.
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1] + "Arrow", true);
				float seconds = F(w[2]);
				Input.keys.Add(key);
				// The key is held for seconds / 0.02 frames, rounded and at least one; 1 second,
				// for example, is 50 frames.
				Engine.Play(seconds);
				Input.keys.Remove(key);
				break;
			case "drag": Drag(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4]))); break;
			case "wait": Engine.Play(F(w[1])); break;
			case "show": Show(); break;
			default: throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine("cannot read: " + line + " (" + Commands + ")");
		}
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Calls the public method of that name, as the scene's buttons do; a tower button
	/// that is not interactable does nothing.</summary>
	static void Press(string method) {
		// Find sees only active objects in the scene, so a button that is not found is not
		// checked, and the method is looked for anyway.
		GameObject g = GameObject.Find(method);
		Button button = g ? g.GetComponent<Button>() : null;
		if (button && !button.interactable) {
			Console.WriteLine(method + " is not interactable");
			return;
		}
		// The first active behaviour, in scene order, that has a public parameterless instance
		// method of that name is the one called.
		MonoBehaviour target = Engine.Components<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method, Type.EmptyTypes) != null);
		if (target == null) { throw new ArgumentException(method); }
		Engine.Call(target, method);
		Engine.Play(Engine.Step);
	}

	/// <summary>One finger: down at the first point, moved there over ten frames, then lifted.</summary>
	static void Drag(Vector2 from, Vector2 to) {
		// This runs twelve frames. At i = 0 the touch begins at from; at i = 1 to 10 it moves a
		// tenth of the way each frame, reaching to at 10; at i = 11 it ends there.
		for (int i = 0; i <= 11; i++) {
			Input.touches.Clear();
			Input.touches.Add(new Touch { position = from + (to - from) * (Math.Min(i, 10) / 10f), phase = i == 0 ? TouchPhase.Began : i == 11 ? TouchPhase.Ended : TouchPhase.Moved });
			Engine.Play(Engine.Step);
		}
		// Clearing afterward leaves later frames with no touch.
		Input.touches.Clear();
	}

	/// <summary>Prints what a player would see.</summary>
	static void Show() {
		Bilder b = GameObject.Find("player").GetComponent<Bilder>();
		Console.WriteLine("coins " + b.LavleCoint.text + ", lives " + b.livleb.text + ", time x" + Time.timeScale + ", camera at " + (Vector2)b.c.transform.position);
		foreach (Button t in new[] { b.taver_1, b.taver_2, b.taver_3, b.taver_4, b.taver_5, b.taver_6 }) {
			Console.WriteLine(t.name + ": " + (t.interactable ? "interactable" : "not interactable") + ", alpha " + t.GetComponent<Image>().color.a);
		}
		string[] screens = { "help1", "help2", "help3", "help4", "win", "star1", "star2", "star3", "lose", "wave" };
		// Find sees only active objects, so only shown screens are listed; a star is listed only
		// while win is active too.
		Console.WriteLine("screens: " + string.Join(", ", screens.Where(s => GameObject.Find(s))));
		TawerLevelPanel panel = GameObject.FindWithTag("level").GetComponent<TawerLevelPanel>();
		// GetBool gives false for a name that was never set, so a panel never opened reads closed.
		Console.WriteLine(panel.GetComponent<Animator>().GetBool("Open")
			? "panel open: sell " + panel.priceSell.text + ", upgrade " + panel.levelPrice.text + ", " + panel.level.text + ", " + panel.Damage.text + ", " + panel.radius.text
			: "panel closed");
		Console.WriteLine("tower panel " + (GameObject.Find("tower panel").GetComponent<Animator>().GetBool("Open") ? "open" : "closed"));
		foreach (GameObject g in Engine.scene) {
			Vector2 at = g.transform.position;
			// The cast to object lets ?? pick whichever tower script is present, and dynamic reads
			// Level and range from either type.
			dynamic tower = (object)g.GetComponent<tawer_1>() ?? g.GetComponent<tawer_2>();
			Emenem e = g.GetComponent<Emenem>();
			if (tower != null) {
				Console.WriteLine(g.name + " at " + at + ", level " + tower.Level + ", ring " + (tower.range.active ? "shown" : "hidden"));
			} else if (e) {
				Console.WriteLine("enemy at " + at + ", health " + e.hitpoint + "/" + e.hit + (g.GetComponent<WayPointController>().down ? ", slowed" : ""));
			} else if (g.tag == "Platform" || g.tag == "flame") {
				Console.WriteLine(g.tag.ToLower() + " at " + at);
			}
		}
	}
}
