// One run of the game as the engine would drive it: commands in, frames out.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Session
{
	public const float FrameTime = 1f / 30f;
	readonly TextWriter output;

	public Session(TextWriter output)
	{
		this.output = output;
	}

	public void Start()
	{
		EngineLoop.Log = output;
		EngineLoop.SceneBuilder = Scenes.Build;
		EngineLoop.LoadScene("Premenu");
		Frames(1);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !EngineLoop.QuitRequested; i++)
			EngineLoop.Frame(FrameTime);
	}

	public bool Execute(string line)
	{
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			Run(words[0], arg);
		}
		catch (FormatException)
		{
			output.WriteLine("not a number in: " + line);
		}
		catch (IndexOutOfRangeException)
		{
			output.WriteLine("missing a number in: " + line);
		}
		return words[0] != "quit" && !EngineLoop.QuitRequested;
	}

	void Run(string command, string arg)
	{
		switch (command)
		{
		case "quit":
			break;
		case "tap":
			GameObject target = FindAny(arg);
			if (target == null)
				output.WriteLine("no object named " + arg);
			else
			{
				Tap(ScreenPoint(target));
				// A UI button is clicked through the event system, which calls what the inspector wired to it.
				UnityEngine.UI.Button button = target.GetComponent<UnityEngine.UI.Button>();
				if (button != null && button.enabled && target.activeInHierarchy)
					button.onClick.Invoke();
			}
			break;
		case "tapat":
			float[] xy = Numbers(arg);
			Tap(new Vector2(xy[0], xy[1]));
			break;
		case "drag":
			float[] ends = Numbers(arg);
			// Pressed at the first point, moved to the second over 10 frames, released there.
			for (int i = 0; i <= 10; i++)
			{
				Input.StandInPointer(new Vector2(ends[0] + (ends[2] - ends[0]) * i / 10f, ends[1] + (ends[3] - ends[1]) * i / 10f), true);
				Frames(1);
			}
			Input.StandInPointer(new Vector2(ends[2], ends[3]), false);
			Frames(1);
			break;
		case "key":
			KeyCode key;
			if (Enum.TryParse(arg, true, out key))
			{
				Input.StandInKey(key);
				Frames(2);
			}
			else
				output.WriteLine("no key " + arg);
			break;
		case "wait":
			Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime));
			break;
		case "show":
			GameObject shown = FindAny(arg);
			if (shown == null)
				output.WriteLine("no object named " + arg);
			else
			{
				TextMesh text = shown.GetComponent<TextMesh>();
				Vector2 seen = ScreenPoint(shown);
				output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} active={1} position=({2:0.##}, {3:0.##}, {4:0.##}) screen=({5:0}, {6:0}) text={7}", shown.name, shown.activeInHierarchy,
					shown.transform.position.x, shown.transform.position.y, shown.transform.position.z, seen.x, seen.y, text != null ? text.text : ""));
			}
			break;
		case "prefs":
			output.WriteLine("prefs file " + PlayerPrefs.StandInPath);
			if (File.Exists(PlayerPrefs.StandInPath))
				output.Write(File.ReadAllText(PlayerPrefs.StandInPath));
			break;
		case "load":
			// A mission opened by name plays that level, as the level map sets it before it loads one.
			int level;
			if (arg.StartsWith("LEVEL") && int.TryParse(arg.Substring(5), out level))
				Levelselection.Selectedlevel = level;
			EngineLoop.LoadScene(arg);
			Frames(1);
			break;
		default:
			output.WriteLine("unknown command " + command);
			break;
		}
	}

	// The numbers of a command, apart by spaces.
	static float[] Numbers(string arg)
	{
		return arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
	}

	// A press, then the release a frame later, as mouse and as touch.
	public static void Tap(Vector2 point)
	{
		Input.StandInPointer(point, true);
		Frames(1);
		Input.StandInPointer(point, false);
		Frames(1);
	}

	// Where the scene shows an object: through the main camera when it is a perspective one (the 3D view of a mission)
	// and the object is in front of it, in view or within a screen of it (off the screen: the aim must turn to it),
	// else on the plain 2D screen where the scene's orthographic cameras see it.
	public static Vector2 ScreenPoint(GameObject target)
	{
		Camera main = Camera.main;
		if (main != null && !main.orthographic)
		{
			Vector3 seen = main.WorldToScreenPoint(target.transform.position);
			if (seen.z > main.nearClipPlane && Math.Abs(seen.x / Screen.width - 0.5f) < 1.5f && Math.Abs(seen.y / Screen.height - 0.5f) < 1.5f)
				return seen;
		}
		return Camera.StandInScreenPoint(target.transform.position);
	}

	// The active object of that name, else an inactive one (so `show` can report it).
	public static GameObject FindAny(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found != null)
			return found;
		return EngineLoop.AllObjects.FirstOrDefault(g => g.name == name);
	}
}
