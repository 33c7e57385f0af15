// The start: does Unity's part. It loads the first level, then reads typed commands, one a line (README).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game from a console. It registers the levels, loads the first one, then reads one
/// command a line and hands it to Run. Run either queues input for the coming frames, advances
/// frames through Engine.RunFrame, or prints objects and the members it reads by reflection. Lines
/// that are blank or begin with # are skipped, and an exception from a command is printed without
/// ending the loop. The program returns 0 when input ends, or after any command that leaves
/// Engine.QuitRequested set.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Engine.Verbose = Environment.GetEnvironmentVariable("GAME_VERBOSE") == "1";
		Levels.Register();
		Engine.Load(Levels.First, false);
		Console.WriteLine("level " + Levels.First + " loaded; type commands (load, frames, gui, click, type, touch, key, move, show, objects)");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message + (Engine.Verbose ? "\n" + e.StackTrace : "")); }
			if (Engine.QuitRequested) { Console.WriteLine("the game quit"); return 0; }
		}
		return 0;
	}

	/// <summary>Carries out one typed command and prints what it did.</summary>
	public static void Run(string line)
	{
		// Main passes only trimmed, non-empty lines, so w[0] is the command word; rest keeps the
		// spacing inside the remaining text.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(w[0].Length).Trim();
		switch (w[0])
		{
		case "load":
			string before = Application.loadedLevelName;
			Application.LoadLevel(rest);
			// The loaded name is compared only after one frame; when it differs from rest, both
			// the current and earlier names are printed.
			Frames(1);
			Console.WriteLine(Application.loadedLevelName == rest ? "level " + rest + " loaded" : "level is " + Application.loadedLevelName + " (was " + before + ")");
			break;
		case "frames":
			Frames(int.Parse(w[1]));
			Console.WriteLine("time " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + ", level " + Application.loadedLevelName);
			break;
		case "gui":
			foreach (GuiItem i in GUI.LastFrame) Console.WriteLine("  " + i);
			break;
		case "click":
			// A trailing number is taken as an index only with at least two words after the
			// command: "click Buy 2" clicks "Buy" with 2, while "click 3" clicks the label "3"
			// with -1.
			int n = w.Length > 2 && int.TryParse(w[w.Length - 1], out int k) ? k : -1;
			GUI.Click(n >= 0 ? string.Join(" ", w.Skip(1).Take(w.Length - 2)) : rest, n);
			Console.WriteLine("the next frame clicks " + rest);
			break;
		case "type":
			GUI.Type(rest);
			Console.WriteLine("the next text field gets '" + rest + "'");
			break;
		case "touch":
			// Case is ignored, so "touch 100 200 ended" gives Ended; without a fourth word the
			// phase is Began.
			TouchPhase phase = w.Length > 3 ? (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true) : TouchPhase.Began;
			Input.AddTouch(F(w[1]), F(w[2]), phase);
			Console.WriteLine("the next frame has a touch at " + w[1] + "," + w[2] + " " + phase);
			break;
		case "key":
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
			Console.WriteLine("the next frame has the key " + w[1]);
			break;
		case "move":
			GameObject go = Find(w[1]);
			// With exactly three words the object is moved onto a second object's position;
			// otherwise three coordinates follow, read in invariant culture.
			go.transform.position = w.Length == 3 ? Find(w[2]).transform.position : new Vector3(F(w[2]), F(w[3]), F(w[4]));
			Console.WriteLine(go.name + " at " + go.transform.position);
			break;
		case "show":
			Show(Find(w[1]), w.Length > 2 ? w[2] : null);
			break;
		case "objects":
			foreach (GameObject g in Engine.Objects) Console.WriteLine("  " + Path(g) + " [" + g.tag + "]" + (g.activeInHierarchy ? "" : " (inactive)"));
			break;
		default:
			Console.WriteLine("unknown command " + w[0]);
			break;
		}
	}

	public static void Frames(int n)
	{
		// Stops early once the game asks to quit, so n is an upper bound.
		for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.RunFrame();
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

	static GameObject Find(string name)
	{
		// Matches a bare name or a full path such as "RankBoard/Rank01"; with duplicate names the
		// first in Engine.Objects wins.
		GameObject g = Engine.Objects.FirstOrDefault(o => o.name == name || Path(o) == name);
		if (g == null) throw new Exception("no object " + name);
		return g;
	}

	static void Show(GameObject g, string member)
	{
		if (member == null)
		{
			Console.WriteLine("  " + Path(g) + " [" + g.tag + "] at " + g.transform.position + (g.activeInHierarchy ? "" : " (inactive)"));
			foreach (Component c in g.GetComponents<Component>()) Console.WriteLine("    " + c.GetType().Name);
			return;
		}
		// For example "WebConnect.Rank01.name": the first part names a component type, and each
		// later part is a field, or else a property, public or not.
		string[] parts = member.Split('.');
		object value = g.GetComponent(parts[0]);
		if (value == null) throw new Exception(g.name + " has no " + parts[0]);
		foreach (string p in parts.Skip(1))
		{
			Type t = value.GetType();
			FieldInfo f = t.GetField(p, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			PropertyInfo pr = f == null ? t.GetProperty(p, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (f == null && pr == null) throw new Exception(t.Name + " has no " + p);
			value = f != null ? f.GetValue(value) : pr.GetValue(value);
			// A null part ends the walk, so the member prints as null.
			if (value == null) break;
		}
		Console.WriteLine("  " + member + " = " + Text(value));
	}

	static string Text(object v)
	{
		if (v == null) return "null";
		// Strings are handled before IEnumerable, which they also implement, so they print quoted
		// rather than as characters.
		if (v is string s) return "\"" + s + "\"";
		// A Transform enumerates its children, so it is printed with ToString instead.
		if (v is IEnumerable e && !(v is Transform)) return "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]";
		if (v is IFormattable f && !(v is Enum)) return f.ToString(null, CultureInfo.InvariantCulture);
		return v.ToString();
	}
}
