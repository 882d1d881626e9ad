// Stand-in for the Unity engine (UnityEngine): Application, Screen, Time, Debug and PlayerPrefs.
// Paths, screen size and language come from the host's settings in Player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer = 13,
		Android = 11
	}

	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		German = 15,
		Portuguese = 28,
		Spanish = 34,
		Unknown = 42
	}

	public static class Application
	{
		/// <summary>A desktop platform, so the scripts take their keyboard and mouse paths.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>The host's data folder; like Unity's, it always exists.</summary>
		public static string persistentDataPath
		{
			get
			{
				Directory.CreateDirectory(Player.DataPath);
				return Player.DataPath;
			}
		}

		public static SystemLanguage systemLanguage { get { return Player.Language; } }

		public static string loadedLevelName { get { return Player.LoadedScene; } }

		/// <summary>The load happens after the current frame.</summary>
		public static void LoadLevel(string name) { Player.RequestLoad(name); }

		public static void LoadLevelAsync(string name) { Player.RequestLoad(name); }

		public static void LoadLevelAsync(int index) { Player.RequestLoad(index); }

		public static void Quit() { Player.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get { return Player.ScreenWidth; } }
		public static int height { get { return Player.ScreenHeight; } }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float fixedTime { get { return time; } }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Advance(float frame)
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frame;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			time = 0f;
			deltaTime = 0f;
			realtimeSinceStartup = 0f;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Kept in a small file in the data folder, so they last from one run to the next.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string FileName { get { return Path.Combine(Player.DataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
						{
							int eq = line.LastIndexOf('=');
							if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		internal static void Reset() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Player.DataPath);
			File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}
}
