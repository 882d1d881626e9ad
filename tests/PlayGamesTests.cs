using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Example;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Kind = Level.Constraint.ConstraintKind;

namespace Tests
{
	public class PlayGamesTests : GameSession
	{
		static bool LoggedMenu()
		{
			GoogleMenu menu = One<GoogleMenu>();
			// The login and logged menus are exclusive: exactly one is active.
			Assert.NotEqual(menu.menuLogin.activeSelf, menu.menuLogged.activeSelf);
			return menu.menuLogged.activeSelf;
		}

		static LUserDataAccess Users()
		{
			// Clears the cached userData so Instance reads the stored users again.
			ResetStatic(typeof(LUserDataAccess), "userData");
			return LUserDataAccess.Instance();
		}

		[Fact]
		public void AutoSignInLinksTheAccountToALocalUserAndAFailureTurnsItOff()
		{
			Start("Menu", 1, "Ana");
			Host.Wait(0.6f);
			Assert.True(Social.localUser.authenticated);
			Assert.True(LoggedMenu());
			Assert.Contains("Username: Ana", Screen());
			Assert.Equal("Ana-id", Users().GetFirstUser().GoogleId);

			// A second account gets a second local user. Signing back as Ana selects the first
			// user again without adding one.
			Start("Menu", 1, "Bia");
			Host.Wait(0.6f);
			Assert.Equal(2, Users().UsersNumber);
			Assert.Equal("Bia 1", LUserLogic.GetName());
			Start("Menu", 1, "Ana");
			Host.Wait(0.6f);
			Assert.Equal("Ana", LUserLogic.GetName());
			Assert.Equal(2, Users().UsersNumber);

			// A failed sign-in shows the login menu and turns auto sign-in off, so the next start
			// stays signed out even for a known account.
			Start("Menu");
			Host.Wait(0.6f);
			Assert.False(LoggedMenu());
			Assert.Equal(0, PlayerPrefs.GetInt("AUTO_SIGN_IN"));
			Start("Menu", 1, "Ana");
			Host.Wait(0.6f);
			Assert.False(Social.localUser.authenticated);
		}

		[Fact]
		public void SignInFromTheMenuAndSignOut()
		{
			Start("Menu", 1, "Ana");
			Host.Wait(0.6f);
			Host.Click("Logout");
			Assert.False(Social.localUser.authenticated);
			Assert.False(LoggedMenu());
			Assert.Equal(0, PlayerPrefs.GetInt("AUTO_SIGN_IN"));
			Host.Click("GooglePlay");
			// After signing out, the Google Play button does not sign in again in the same
			// session.
			Assert.False(Social.localUser.authenticated);
			Assert.Contains("GoogleInfoText: Restart the game to sign in again.", Screen());

			Start("Menu");
			Host.Click("Login");
			Assert.Equal("Creation", Find<Animator>("GoogleInfoWindow").State);
			Assert.Contains("GoogleInfoText: Could not sign in to Google Play Games.", Screen());
		}

		static string Printed(Action action)
		{
			// Captures console output during the action. The previous writer is restored even if
			// the action throws.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try { action(); } finally { Console.SetOut(console); }
			return output.ToString();
		}

		[Fact]
		public void LeaderboardAndAchievementsSignInFirstAndLevelsReportToThem()
		{
			Start("Menu", 1, "Ana");
			// With auto sign-in off, the Leaderboard button has to sign in on demand.
			PlayerPrefs.SetInt("AUTO_SIGN_IN", 0);
			Start("Menu", 1, "Ana");
			Host.Wait(0.6f);
			Assert.False(Social.localUser.authenticated);
			Host.Click("Leaderboard");
			Assert.True(Social.localUser.authenticated);
			Host.Click("MyAchievements");

			// Ending level 1 with 2100 points reports them to the leaderboard and grants only the
			// noob medal.
			EndGameScene.gamePlayed = new LevelPlayed(LevelsDataAccess.GetSPAdventureFirstLevel(), 2100, 3);
			Player.Load("EndGame");
			Host.Wait(0.1f);
			Assert.Equal(2100, PlayGamesPlatform.Instance.Scores["LEADERBOARD_ID_TOTAL_POINTS"]);
			Assert.Equal(new[] { "ACHIEVEMENT_ID_NOOB_MEDAL" }, PlayGamesPlatform.Instance.Achievements.ToArray());
		}

		[Fact]
		public void SwipingDownRightLeftRaisesTheDeveloperFlag()
		{
			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 100)), 0, null, "Ana");
			StartGame();
			while (Queue().Count == 0) Player.Step();
			// The queue head is painted before each swipe, so the cars come DOWN, RIGHT, LEFT. The
			// flag must appear only after the third swipe.
			Queue()[0].Paint(Direction.DOWN);
			foreach (Direction next in new[] { Direction.RIGHT, Direction.LEFT, Direction.UP })
			{
				Car car = WaitForCar();
				while (Queue().Count == 0) Player.Step();
				Queue()[0].Paint(next);
				Assert.DoesNotContain("ACHIEVEMENT_ID_DEVELOPER_FLAG", PlayGamesPlatform.Instance.Achievements);
				Swipe(car.ValidDirection);
				Host.Wait(0.2f);
			}
			Assert.Contains("ACHIEVEMENT_ID_DEVELOPER_FLAG", PlayGamesPlatform.Instance.Achievements);
		}

		[Fact]
		public void HelpTheDevelopersShowsAnAdAndThanksForAWatchedOne()
		{
			Start("Menu");
			foreach (string button in new[] { "WatchAd", "WatchVideo", "SeeAd" })
			{
				AudioSource thanks = Find<AudioSource>("HelpDevelopers");
				thanks.Stop();
				string printed = Printed(() => Host.Click(button));
				// WatchAd uses the default zone and the other two the rewarded video zone. Each
				// plays the thanks sound.
				Assert.Contains("[ad] " + (button == "WatchAd" ? "defaultZone" : "rewardedVideoZone"), printed);
				Assert.True(thanks.isPlaying);
			}

			// A skipped ad plays no thanks.
			UnityEngine.Advertisements.Advertisement.Result = UnityEngine.Advertisements.ShowResult.Skipped;
			Find<AudioSource>("HelpDevelopers").Stop();
			Host.Click("WatchAd");
			Assert.False(Find<AudioSource>("HelpDevelopers").isPlaying);
		}
	}
}
