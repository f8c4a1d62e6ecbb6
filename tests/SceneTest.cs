using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets its own saved-data folder and a capture of what is printed; the scene is ended
/// afterwards.
/// </summary>
public abstract class SceneTest : IDisposable
{
	readonly StringWriter output = new StringWriter();

	readonly TextWriter console = Console.Out;

	protected readonly string folder = Path.Combine(Path.GetTempPath(), "scene-test-" + Guid.NewGuid().ToString("N"));

	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
		Player.Quit();
		GamePreferences.Destroy();
		AdHelper.currentActivity = null;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Player.Quit();
		GamePreferences.Destroy();
		Console.SetOut(console);
		if (Directory.Exists(folder))
		{
			Directory.Delete(folder, true);
		}
	}

	protected string Output { get { return output.ToString(); } }

	/// <summary>
	/// How many times the text has been printed.
	/// </summary>
	protected int Count(string part)
	{
		return Output.Split(part).Length - 1;
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	/// <summary>
	/// Builds the scene as the host does and runs its first frame.
	/// </summary>
	protected static void Load(string scene)
	{
		Assert.True(Scenes.Load(scene));
		Player.Frame();
	}

	/// <summary>
	/// Ends the scene and starts it again, as a restart of the host would.
	/// </summary>
	protected static void Restart(string scene)
	{
		Player.Quit();
		GamePreferences.Destroy();
		Load(scene);
	}

	protected static GameObject Find(string name)
	{
		return Program.Find(name);
	}

	protected static T Get<T>(string name)
	{
		Assert.NotNull(Find(name));
		return Find(name).GetComponent<T>();
	}

	protected static void Tap(string name)
	{
		Assert.NotNull(Find(name));
		Player.Tap(Find(name));
	}

	protected static void Wait(int frames)
	{
		Player.Frames(frames);
	}

	/// <summary>
	/// The game-over dialog's Rate, MoreGames and Share each reach the activity.
	/// </summary>
	protected void TapTheGameOverDialogsActivityButtons()
	{
		Tap("DialogRate");
		Tap("DialogMoreGames");
		Tap("DialogShare");
		Wait(1);
		Assert.Contains("[activity] internalRating()", Output);
		Assert.Contains("[activity] internalMoreGames()", Output);
		Assert.Contains("[activity] shareImage(", Output);
	}
}
