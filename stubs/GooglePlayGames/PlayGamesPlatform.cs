// Stand-in for the Google Play Games plug-in (GooglePlayGames), a sign-in service: there is no
// Google account here. Sign-in succeeds only when the host names an account (DeviceAccount);
// achievements and leaderboard scores are kept in memory and printed when their UI is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>The account signed in on this device: a setting of the host, none by default.</summary>
	public static class DeviceAccount
	{
		public static string Name;
		public static string Id;
	}

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		bool signedIn;

		/// <summary>Achievement ids reported as reached, and the best score of each leaderboard.</summary>
		public readonly HashSet<string> Achievements = new HashSet<string>();
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform()); }
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>Forgets the platform and its data (a new run of the program).</summary>
		public static void Reset()
		{
			instance = null;
			Social.Active = null;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }
		public string userName { get { return signedIn ? DeviceAccount.Name : string.Empty; } }
		public string id { get { return signedIn ? DeviceAccount.Id : string.Empty; } }
		public Texture2D image { get { return null; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = !string.IsNullOrEmpty(DeviceAccount.Name) && !string.IsNullOrEmpty(DeviceAccount.Id);
			callback(signedIn);
		}

		public void SignOut() { signedIn = false; }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn && progress >= 1.0) Achievements.Add(achievementID);
			callback(signedIn);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			ReportProgress(achievementID, steps, callback);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn)
			{
				long best;
				Scores[board] = Scores.TryGetValue(board, out best) ? Math.Max(best, score) : score;
			}
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("[achievements] " + string.Join(", ", Achievements.OrderBy(a => a)));
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			long score;
			Console.WriteLine("[leaderboard] " + leaderboardId + ": " + (Scores.TryGetValue(leaderboardId, out score) ? score.ToString() : "no score"));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	public static class Misc
	{
		public static T CheckNotNull<T>(T value)
		{
			if (value == null) throw new ArgumentNullException();
			return value;
		}
	}
}

namespace GooglePlayGames.Native
{
	public interface AppStateClient
	{
		void LoadState(int slot, BasicApi.OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, BasicApi.OnStateLoadedListener listener);
	}
}
