// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): it hands
// every call on to the active platform. Until a platform is activated (the Play Games stand-in),
// the local one has no account: its user is never authenticated.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		Texture2D image { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
	}

	class LocalPlatform : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public string userName { get { return string.Empty; } }
		public string id { get { return string.Empty; } }
		public Texture2D image { get { return null; } }
		/// <summary>
		/// Calls the callback with false and no null check. Unity's local platform instead skips a
		/// null callback and authenticates a placeholder user with success.
		/// </summary>
		public void Authenticate(Action<bool> callback) { callback(false); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
		public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
		public void ShowAchievementsUI() { }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		static ISocialPlatform active = new LocalPlatform();

		public static ISocialPlatform Active
		{
			get { return active; }
			set { active = value ?? new LocalPlatform(); }
		}

		public static ILocalUser localUser { get { return active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { active.ReportProgress(achievementID, progress, callback); }

		public static void ReportScore(long score, string board, Action<bool> callback) { active.ReportScore(score, board, callback); }

		public static void ShowAchievementsUI() { active.ShowAchievementsUI(); }
	}
}
