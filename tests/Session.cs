using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// A fresh run of the program for each test: its own data folder, a fixed seed, and the game's
	/// static state as a new process has it.
	/// </summary>
	public abstract class Session : IDisposable
	{
		protected readonly string folder = Path.Combine(Path.GetTempPath(), "carswipe-tests-" + Guid.NewGuid().ToString("N"));

		protected static void ResetStatic(Type type, string field, object value = null)
		{
			type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
		}

		/// <summary>What a new process starts with: no cached users, levels or sign-in.</summary>
		protected static void NewProcess()
		{
			ResetStatic(typeof(LUserDataAccess), "userData");
			ResetStatic(typeof(LevelsDataAccess), "spAdventureLevelsDic");
			ResetStatic(typeof(UserAccount), "loggedOneTime", false);
			ResetStatic(typeof(AdsAfterGame), "timeLastAd", 0f);
			ResetStatic(typeof(BonusToolAdsButton), "timeLastShow", 0f);
		}

		/// <summary>A run of the program on the test's data folder; a second call is a second run.</summary>
		protected void Start(string scene, int seed = 1, string account = null)
		{
			NewProcess();
			Host.Start(new Options { DataFolder = folder, Seed = seed, Scene = scene, AccountName = account, AccountId = account == null ? null : account + "-id" });
		}

		/// <summary>Only the services every scene holds (users, settings, words, rewards, unlocks).</summary>
		protected Example.Scenes.Services StartServices(SystemLanguage language = SystemLanguage.English)
		{
			NewProcess();
			Player.Reset();
			Player.DataPath = folder;
			Player.Language = language;
			UnityEngine.Random.InitState(1);
			Example.Scenes.Services services = null;
			Player.RegisterScene(99, "Services", () => services = Example.Scenes.Services.Create("Music"));
			Player.Load("Services");
			return services;
		}

		protected static LevelPlayed Won(int number, int points, int stars)
		{
			return new LevelPlayed(LevelsDataAccess.GetSPAdventureLevel(number), points, stars);
		}

		/// <summary>Reports a played level for the logged user, as the EndGame scene does.</summary>
		protected static Dictionary<int, BonusToolLUser> Report(LevelPlayed played)
		{
			Dictionary<int, BonusToolLUser> tools;
			LUserLogic.Instance().ReportLevelPlayed(played, out tools);
			return tools;
		}

		/// <summary>Passes the first levels with that many stars (bosses with three).</summary>
		protected static void Pass(int last, int stars = 3)
		{
			for (int i = 1; i <= last; i++)
			{
				Level level = LevelsDataAccess.GetSPAdventureLevel(i);
				int points = stars == 3 || level.BossLevel ? level.ThreeStarPoints : stars == 2 ? level.TwoStarPoints : level.OneStarPoints;
				Report(new LevelPlayed(level, points, level.BossLevel ? 3 : stars));
			}
		}

		protected static T Find<T>(string name) where T : Component
		{
			return Host.Find(name).GetComponent<T>();
		}

		protected static T One<T>() where T : Component
		{
			return Player.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		protected static string Screen() { return Host.Show(); }

		public void Dispose()
		{
			string errors = string.Join("\n", Player.Errors);
			Player.Reset();
			if (Directory.Exists(folder)) Directory.Delete(folder, true);
			Assert.True(errors.Length == 0, errors);
		}
	}
}
