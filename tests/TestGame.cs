// Runs the game in-process the way the host does: a fresh save file, fresh statics, commands as a player types them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class TestGame : IDisposable
{
	public readonly StringWriter Output = new StringWriter();
	public readonly Session Session;
	readonly string prefsPath;

	// A new game on its own save file; `save` runs before the start to lay down saved data, as an earlier run would have.
	public TestGame(Action save = null)
	{
		// The game saves its dates in the invariant culture, so the saves laid down here are written in it too.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsPath);
		ResetStatics(typeof(Menupage).Assembly);
		EngineLoop.Reset();
		save?.Invoke();
		Session = new Session(Output);
		Session.Start();
	}

	// Starts over on the same save file, as a relaunch does.
	public TestGame Relaunch()
	{
		ResetStatics(typeof(Menupage).Assembly);
		EngineLoop.Reset();
		new Session(Output).Start();
		return this;
	}

	public TestGame Run(params string[] lines)
	{
		foreach (string line in lines)
			Session.Execute(line);
		return this;
	}

	// In a mission, up from cover: drags from the crosshair onto that point as the player sees it, and once more to
	// correct the aim, as a player does.
	public TestGame Aim(Vector3 at)
	{
		for (int i = 0; i < 2; i++)
		{
			Vector3 seen = Player.Mee.Maincam.GetComponent<Camera>().WorldToScreenPoint(at);
			Run(string.Format(CultureInfo.InvariantCulture, "drag 640 360 {0} {1}", seen.x, seen.y));
		}
		return this;
	}

	// The middle of an enemy's body.
	public static Vector3 Body(string enemy) => Find(enemy).transform.position + new Vector3(0, 0.8f, 0);

	public static GameObject Find(string name) => Session.FindAny(name);

	public string Log => Output.ToString();

	// A save past the tutorial whose daily bonus was claimed an hour ago, so the menu opens with nothing in the way.
	public static void Played()
	{
		PlayerPrefs.SetString(Premenu.Isshown, "true");
		PlayerPrefs.SetString("DailyCoins", DateTime.Now.AddHours(-1).ToString());
		PlayerPrefs.SetInt("DayKey", 1);
	}

	// Frames one by one until the condition holds (at most the given seconds).
	public static void Until(Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 30 && !condition(); i++)
			Session.Frames(1);
		Assert.True(condition());
	}

	public static void NoExceptions(TestGame game) => Assert.DoesNotContain("Exception:", game.Log);

	// Every static field of the game's classes back to the value it had before any game code ran, as a new process has them.
	static Dictionary<FieldInfo, object> pristine;

	static void ResetStatics(Assembly assembly)
	{
		if (pristine == null)
		{
			pristine = new Dictionary<FieldInfo, object>();
			foreach (Type type in assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
			{
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						pristine[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in pristine)
			field.Key.SetValue(null, field.Value);
	}

	public void Dispose()
	{
		File.Delete(prefsPath);
	}
}
