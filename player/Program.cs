// The start: does the Unity player's part around the game's scripts. It builds scene 0, runs the frames and
// reads typed commands (see README): the Android side's calls, taps, drags, typing, keys, pause, waits and looks at
// the state.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Points the host at PROGRAM_DATA_PATH, or at a "data" folder under the working directory when
	/// that variable is unset. It loads scene 0 and then reads commands until quit is requested or
	/// input ends. Blank lines and lines that start with "#" are skipped. A command that throws
	/// prints its message after "&gt; " and the loop goes on, so a bad command never ends the run.
	/// Main always returns 0.
	/// </summary>
	public static int Main(string[] args)
	{
		Host.Reset(Environment.GetEnvironmentVariable("PROGRAM_DATA_PATH") ?? System.IO.Path.Combine(Environment.CurrentDirectory, "data"));
		Host.Echo = true;
		Scenes.RegisterAll();
		Host.LoadFirstScene(0);
		// Two frames run before the prompt, using the same stepping as the "frames" command, so
		// scene 0's scripts have started before the first command.
		Host.Step(2);
		Console.WriteLine("> ready: type help");
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Trim followed by a split on single spaces with empty entries removed, so "tap
			// Dugme" gives ["tap", "Dugme"]. Tabs inside the line are not split.
			string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0 || p[0].StartsWith("#")) continue;
			// Run gets the raw line as well, because tap, drag and type take their text from it
			// with its spaces kept.
			try { Run(p, line); }
			catch (Exception e) { Console.WriteLine("> " + e.Message); }
		}
		Host.Quit();
		return 0;
	}

	static void Run(string[] p, string line)
	{
		switch (p[0])
		{
			case "send":
				// The argument is words 3 onward joined by one space each, so runs of spaces
				// collapse. If the object or method name is missing, the index throws and Main
				// prints the message.
				Host.Send(p[1], p[2], p.Length > 3 ? string.Join(" ", p.Skip(3)) : "");
				Host.Step();
				break;
			case "tap":
				Host.Tap(Rest(line, 1).Trim());
				break;
			case "drag":
				// A token is either a quoted run, taken without its quotes, or a run of
				// non-spaces. For example, drag "Tacka 1" Tacka2 0.5 gives ["Tacka 1", "Tacka2",
				// "0.5"]. A missing third token means 0 seconds.
				string[] d = Regex.Matches(Rest(line, 1), "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
				Host.Drag(d[0], d[1], d.Length > 2 ? float.Parse(d[2], CultureInfo.InvariantCulture) : 0f);
				break;
			case "type":
				Host.Type(p[1], Rest(line, 2));
				break;
			case "pause":
				Host.PauseAndResume();
				break;
			case "key":
				// The key name is matched ignoring case, so "escape" and "Escape" both give
				// KeyCode.Escape.
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true));
				break;
			case "wait":
				Host.Wait(float.Parse(p[1], CultureInfo.InvariantCulture));
				break;
			case "frames":
				Host.Step(int.Parse(p[1]));
				break;
			case "prefs":
				foreach (var kv in UnityEngine.PlayerPrefs.All().OrderBy(k => k.Key))
					Console.WriteLine("  " + kv.Key + " = " + kv.Value);
				break;
			case "scene":
				var s = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
				Console.WriteLine("> scene " + s.buildIndex + " " + s.name);
				// The filter is a plain substring test that respects case; with no filter, every
				// active object is listed.
				foreach (string o in Host.ActiveObjects().Where(o => p.Length < 2 || o.Contains(p[1]))) Console.WriteLine("  " + o);
				break;
			case "android":
				foreach (var c in AndroidJavaObject.Calls) Console.WriteLine("  " + c);
				// The list is cleared after printing, so each "android" shows only the calls made
				// since the previous one.
				AndroidJavaObject.Calls.Clear();
				break;
			case "quit":
				Host.Quit();
				break;
			default:
				Console.WriteLine("> commands: send OBJECT METHOD [ARG] | tap OBJECT | drag OBJECT TARGET [SECONDS] | type OBJECT TEXT | pause | key KEY | wait SECONDS | frames N | prefs | scene [FILTER] | android | quit");
				break;
		}
	}

	// the line less its first n words
	static string Rest(string line, int n)
	{
		// Strips leading whitespace plus n words, each followed by whitespace. For example,
		// Rest("type Ime  Bob Smith", 2) gives "Bob Smith". If the line has too few such words,
		// nothing matches and the line comes back whole.
		return Regex.Replace(line, "^\\s*(\\S+\\s+){" + n + "}", "");
	}
}
