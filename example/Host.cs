// The host example: does the engine's part for every game. It starts at the Loading level, builds
// each level that the scripts load (Levels.cs), runs the frame loop and hands the scripts the
// player's input, read as commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The finger position and whether it is held carry over from one command to the next: touch
	/// sets both, and move and lift update them.
	/// </summary>
	static Vector2 m_finger;
	static bool m_held;

	public static int Main(string[] args)
	{
		return Run(args, Console.In, Console.Out);
	}

	/// <summary>dotnet run --project example -- [GAME] [--links URL] [--prefs FILE]</summary>
	public static int Run(string[] args, TextReader input, TextWriter output)
	{
		Engine.output = output;
		string game = "Bowling";
		string prefs = null;
		for (int i = 0; i < args.Length; i++)
		{
			// Each option takes the next word. A known flag in last place, or any other word,
			// falls through to the usage message and exit code 2.
			if (args[i] == "--links" && i + 1 < args.Length) Loading.urlStr = args[++i];
			else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else if (args[i] == "Bowling" || args[i] == "iPhone" || args[i] == "iPad") game = args[i];
			else
			{
				output.WriteLine("usage: [Bowling|iPhone|iPad] [--links URL] [--prefs FILE]");
				return 2;
			}
		}
		State.this_game = game;
		// Screen size depends on the game: iPad 1024 x 768, iPhone 320 x 480, Bowling 480 x 320.
		Screen.width = game == "iPad" ? 1024 : game == "iPhone" ? 320 : 480;
		Screen.height = game == "iPad" ? 768 : game == "iPhone" ? 480 : 320;
		PlayerPrefs.file = prefs;
		// Touch and finger state are reset here, so each Run starts with no finger down.
		Input.touches.Clear();
		Physics.under_finger = null;
		m_held = false;
		Engine.level_builder = Levels.Build;
		Engine.Load_Level("Loading");

		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped; the rest is split on runs of
			// spaces.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		// End of input ends the run: scripts get OnApplicationQuit and the exit code is 0.
		Engine.Broadcast("OnApplicationQuit");
		return 0;
	}

	static void Frame(TouchPhase phase)
	{
		Input.touches.Clear();
		Input.touches.Add(new Touch { phase = phase, position = m_finger });
		Engine.Step();
		Input.touches.Clear();
		// A held finger stays in the list as Stationary, so steps run later, such as those of
		// wait, still see it down.
		if (m_held) Input.touches.Add(new Touch { phase = TouchPhase.Stationary, position = m_finger });
	}

	static Vector2 Point(string[] words, int at)
	{
		// With fewer than two coordinates the point is the screen centre, for example (240, 160)
		// for Bowling's 480 x 320.
		if (words.Length < at + 2) return new Vector2(Screen.width / 2, Screen.height / 2);
		return new Vector2(float.Parse(words[at], CultureInfo.InvariantCulture), float.Parse(words[at + 1], CultureInfo.InvariantCulture));
	}

	/// <summary>An active object by name; PARENT/CHILD picks one of several.</summary>
	public static GameObject Find(string name)
	{
		string[] parts = name.Split('/');
		foreach (GameObject go in Engine.objects)
		{
			// Objects are tried in Engine.objects order and the first active match wins. With a
			// slash, only the last part is the name, and parts[0] must be the name of the object's
			// direct parent.
			if (!go.active || go.name != parts[parts.Length - 1]) continue;
			if (parts.Length == 1 || (go.transform.parent != null && go.transform.parent.gameObject.name == parts[0])) return go;
		}
		return null;
	}

	/// <summary>
	/// These are minimum argument counts: a listed command needs more words than its number, so
	/// touch needs OBJECT X Y. Commands that are not listed are not checked.
	/// </summary>
	static Dictionary<string, int> m_arguments = new Dictionary<string, int>
	{
		{"wait", 1}, {"tap", 1}, {"touch", 3}, {"move", 2}, {"lift", 2}, {"hit", 2}, {"leave", 2}, {"knock", 1}, {"show", 1},
	};

	static void Command(string[] words)
	{
		Func<int, GameObject> named = at =>
		{
			GameObject go = words.Length > at ? Find(words[at]) : null;
			if (go == null) Engine.Print("no object named " + (words.Length > at ? words[at] : "(none)"));
			return go;
		};
		int needed;
		if (m_arguments.TryGetValue(words[0], out needed) && words.Length <= needed)
		{
			Engine.Print("missing arguments in: " + string.Join(" ", words));
			return;
		}
		try
		{
			switch (words[0])
			{
				case "wait":
					// Seconds become whole steps: wait 1 runs 1 / Engine.STEP steps, rounded to
					// the nearest integer.
					int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.STEP);
					for (int i = 0; i < frames; i++) Engine.Step();
					break;
				case "tap":
					GameObject tapped = named(1);
					if (tapped == null) break;
					Physics.under_finger = tapped;
					m_finger = Point(words, 2);
					Frame(TouchPhase.Began);
					Frame(TouchPhase.Ended);
					Physics.under_finger = null;
					break;
				case "touch":
					// A - in place of the object touches empty space, with nothing under the
					// finger.
					GameObject touched = words[1] == "-" ? null : named(1);
					if (words[1] != "-" && touched == null) break;
					Physics.under_finger = touched;
					m_finger = Point(words, 2);
					m_held = true;
					Frame(TouchPhase.Began);
					break;
				case "move":
					m_finger = Point(words, 1);
					Frame(TouchPhase.Moved);
					break;
				case "lift":
					m_finger = Point(words, 1);
					// Held is cleared before the Ended frame, so Frame does not add the finger
					// back as Stationary.
					m_held = false;
					Frame(TouchPhase.Ended);
					Physics.under_finger = null;
					break;
				case "hit":
				case "leave":
					// b is only looked up when a was found, so a missing first name prints a
					// single message.
					GameObject a = named(1), b = a == null ? null : named(2);
					if (b == null) break;
					if (words[0] == "hit") Engine.Hit(a, b);
					else Engine.Leave(a, b);
					break;
				case "knock":
					if (TBState.tiki_pins_script == null)
					{
						Engine.Print("no pin rack in this level");
						break;
					}
					for (int i = 1; i < words.Length; i++)
						TBState.tiki_pins_script.A_PIN_TRANSFORMS[int.Parse(words[i]) - 1].localEulerAngles = new Vector3(0, 0, 90);
					break;
				case "show":
					GameObject shown = named(1);
					if (shown == null) break;
					TextMesh text = shown.GetComponent<TextMesh>();
					// Newlines in the text are printed as \n, so each report stays on one line.
					Engine.Print(words[1] + ": " + (text != null ? "\"" + text.text.Replace("\n", "\\n") + "\" " : "") + "active=" + shown.active + " position=" + shown.transform.position);
					break;
				case "list":
					List<string> names = new List<string>();
					foreach (GameObject go in Engine.objects)
						if (go.active && (words.Length < 2 || go.name.StartsWith(words[1]))) names.Add(go.name);
					Engine.Print(string.Join(" ", names));
					break;
				case "pause":
				case "resume":
					Engine.Broadcast("OnApplicationPause", words[0] == "pause");
					break;
				default:
					Engine.Print("unknown command: " + words[0]);
					break;
			}
		}
		catch (FormatException)
		{
			Engine.Print("bad numbers in: " + string.Join(" ", words));
		}
	}
}
