// Stand-in for Unity's engine services: a simulated clock (Time), the keys the host feeds (Input),
// the phone's screen, the app's folder, the console (Debug), saved settings (PlayerPrefs, kept in a
// file), shipped resources and the immediate-mode GUI button.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// One frame is 1/60 s of real time, times timeScale in game time.
	/// </summary>
	public static class Time
	{
		const float FrameTime = 1f / 60f;

		public static float timeScale = 1f;

		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime { get; private set; }

		public static float unscaledDeltaTime { get; private set; }

		public static float time { get; private set; }

		public static float unscaledTime { get; private set; }

		public static float realtimeSinceStartup { get { return unscaledTime; } }

		internal static float fixedTime;

		internal static void Advance()
		{
			unscaledDeltaTime = FrameTime;
			deltaTime = FrameTime * timeScale;
			time += deltaTime;
			unscaledTime += FrameTime;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			time = 0f;
			unscaledTime = 0f;
			fixedTime = 0f;
		}
	}

	public enum KeyCode
	{
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
		A = 97,
		D = 100,
		X = 120
	}

	public static class Input
	{
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		static HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static bool multiTouchEnabled { get; set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		internal static void Press(KeyCode key, bool isDown)
		{
			(isDown ? down : up).Add(key);
		}

		internal static void Clear()
		{
			down.Clear();
			up.Clear();
		}
	}

	/// <summary>
	/// A 1080x1920 phone unless the host sets another size.
	/// </summary>
	public static class Screen
	{
		public static int width { get; private set; } = 1080;

		public static int height { get; private set; } = 1920;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>
		/// The folder named by UNITY_PERSISTENT_DATA_PATH, else one in the user's local data.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-player");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.json under persistentDataPath and written on each change, so values
	/// survive a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		public class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Store Values
		{
			get
			{
				if (store == null)
				{
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				}
				return store;
			}
		}

		internal static void Reload()
		{
			store = null;
		}

		static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
		}

		static T Get<T>(Dictionary<string, T> values, string key, T defaultValue)
		{
			T value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(Values.Ints, key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(Values.Floats, key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(Values.Strings, key, defaultValue); }
		public static void SetInt(string key, int value) { Values.Ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Values.Floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Values.Strings[key] = value; Save(); }
	}

	/// <summary>
	/// Finds the files shipped in a Resources folder beside the program; a .wav file loads as an
	/// AudioClip.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Path.Combine(folder, path + ".wav");
			return File.Exists(file) ? AudioClip.FromWav(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file)) : null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}
	}

	/// <summary>
	/// A button is pressed in the OnGUI pass after the host clicks a point inside it.
	/// </summary>
	public static class GUI
	{
		internal static Vector2? click;

		public static bool Button(Rect position, Texture image)
		{
			return click.HasValue && position.Contains(click.Value);
		}
	}
}
