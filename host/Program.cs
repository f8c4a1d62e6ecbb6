/*
 * Drives a scene from typed commands. Main asks Scenes to build the scene, runs one frame, then
 * turns each nonblank line of standard input into a Run call. Run maps the words onto Player's
 * input and frame calls. Every branch, including an error, advances at least one frame, so each
 * command moves the scene on. Find and Show both read Player.Objects(): Find picks one active
 * object by name, and Show prints one line per active object with whatever components it carries.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the named scene (default "game"), then runs one typed command a line from
/// standard input until "quit" or the end of input; every command runs at least one frame.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// With no argument the "game" scene is built. An unknown name prints the scene list and
		// exits with code 1 before any frame runs.
		string scene = args.Length > 0 ? args[0] : "game";
		if (!Scenes.Load(scene))
		{
			Console.Error.WriteLine("unknown scene " + scene + "; scenes: " + string.Join(", ", Scenes.Names));
			return 1;
		}
		// One frame runs before any command is read, so even empty input advances the scene once.
		Player.Frame();
		string line;
		// The loop stops at end of input, where ReadLine gives null, or at a line that trims to
		// quit. Player.Quit runs in both cases.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length > 0)
			{
				// Echoing the command lines up the output with the input that caused it.
				Console.WriteLine("> " + line.Trim());
				Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
		}
		Player.Quit();
		return 0;
	}

	public static void Run(string[] words)
	{
		KeyCode key;
		float x, y;
		int frames;
		// Each branch checks the word count and parses its arguments in its condition, so a
		// malformed command falls through to the not understood branch. Run expects at least one
		// word; Main only passes nonblank lines.
		if (words[0] == "tap" && words.Length == 2)
		{
			GameObject target = Find(words[1]);
			if (target != null)
			{
				Player.Tap(target);
			}
			else
			{
				Console.WriteLine("no active object " + words[1]);
				Player.Frame();
			}
		}
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], true, out key))
		{
			// The key name is parsed ignoring case, so "key space" gives KeyCode.Space.
			Player.Key(key);
		}
		else if (words[0] == "click" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
		{
			Player.Click(x, y);
		}
		else if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out frames))
		{
			// Math.Max lifts 0 or a negative count to 1, so "wait 0" still runs one frame.
			Player.Frames(Math.Max(frames, 1));
		}
		else if (words[0] == "show")
		{
			Console.Write(Show(words.Length > 1 ? words[1] : null));
			Player.Frame();
		}
		else
		{
			Console.WriteLine("not understood (tap NAME, key NAME, click X Y, wait N, show [NAME], quit)");
			Player.Frame();
		}
	}

	/// <summary>
	/// The first active object of that name.
	/// </summary>
	public static GameObject Find(string name)
	{
		// Gives the first match in Player.Objects() order, or null when there is none. Inactive
		// objects with that name are passed over.
		return Array.Find(Player.Objects(), (GameObject go) => go.name == name && go.activeInHierarchy);
	}

	/// <summary>
	/// One line for each active object under the named one (or all): path, world position, z
	/// rotation, scale, and what it shows.
	/// </summary>
	public static string Show(string name)
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject go in Player.Objects())
		{
			string path = go.name;
			// under starts true for every object when no name is given, or when the object itself
			// has the name. The walk up to the root then also sets it when any ancestor has the
			// name, while building a path such as Canvas/MenuPanel/Play.
			bool under = name == null || go.name == name;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				path = t.name + "/" + path;
				under |= t.name == name;
			}
			// An object under an inactive parent is left out too, because activeInHierarchy is
			// false for it.
			if (!under || !go.activeInHierarchy)
			{
				continue;
			}
			Transform transform = go.transform;
			text.Append(path + " at " + V(transform.position) + " turned " + V(transform.eulerAngles) + " scale " + V(transform.localScale));
			Text label = go.GetComponent<Text>();
			if (label != null)
			{
				text.Append(" text \"" + label.text + "\" " + label.color);
			}
			Image image = go.GetComponent<Image>();
			if (image != null)
			{
				text.Append(" image " + (image.sprite != null ? image.sprite.name + " " : "") + image.color);
			}
			MeshRenderer mesh = go.GetComponent<MeshRenderer>();
			if (mesh != null && mesh.sharedMaterial != null)
			{
				text.Append(" material " + mesh.sharedMaterial);
			}
			LineRenderer line = go.GetComponent<LineRenderer>();
			if (line != null && line.enabled)
			{
				// Reads positions[1], so the line must hold at least two points.
				text.Append(" line to " + V(line.positions[1]) + " width " + line.startWidth.ToString("F2"));
			}
			CanvasGroup group = go.GetComponent<CanvasGroup>();
			if (group != null)
			{
				text.Append(" alpha " + group.alpha.ToString("F2"));
			}
			GUITexture picture = go.GetComponent<GUITexture>();
			if (picture != null)
			{
				text.Append(" inset " + picture.pixelInset);
			}
			Camera camera = go.GetComponent<Camera>();
			if (camera != null)
			{
				text.Append(" background " + camera.backgroundColor);
			}
			Animation animation = go.GetComponent<Animation>();
			if (animation != null)
			{
				foreach (AnimationState state in animation)
				{
					text.Append(" animation " + state.name + " at " + state.time.ToString("F2") + " speed " + state.speed);
				}
			}
			text.AppendLine();
		}
		return text.ToString();
	}

	static string V(Vector3 v)
	{
		// "0.##" keeps up to two decimals and drops trailing zeros, so 1.50 prints as 1.5 and 2.00
		// as 2.
		return "(" + v.x.ToString("0.##") + ", " + v.y.ToString("0.##") + ", " + v.z.ToString("0.##") + ")";
	}
}
