/*
 * Exercises the EndGame scene, which takes its result from EndGameScene.gamePlayed. End starts the
 * Menu, runs an optional set-up, stores the result and loads the scene. The tests cover what is
 * saved and rewarded, the timed panel, the buttons with the after-game ad, and the built program
 * run alone in a child process.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Kind = Level.Constraint.ConstraintKind;
using Tool = BonusTool.BonusToolType;

namespace Tests
{
	public class EndGameTests : Session
	{
		/// <summary>The EndGame scene with a result, as the Game scene hands it on.</summary>
		void End(System.Func<LevelPlayed> played, System.Action setUp = null)
		{
			// setUp runs before played() is called, so the result can be built on the state it
			// leaves.
			Start("Menu");
			if (setUp != null) setUp();
			EndGameScene.gamePlayed = played();
			Player.Load("EndGame");
			Host.Wait(0.1f);
		}

		/// <summary>
		/// Passing the level's TIME constraint makes this a lost result with that constraint as its
		/// reason.
		/// </summary>
		static LevelPlayed Lost(int number, int points)
		{
			Level level = LevelsDataAccess.GetSPAdventureLevel(number);
			return new LevelPlayed(level, points, level.Get(Kind.TIME));
		}

		[Fact]
		public void TheResultIsReportedOnceAndSavedAndTheNextLevelOpensOnTheMap()
		{
			End(() => Won(1, 2100, 3));
			End(() => Won(1, 1600, 2), () => { });
			Player.Load("EndGame");
			Host.Wait(0.1f);
			// Clears the static userData field, so the record below must be read back from saved
			// data.
			ResetStatic(typeof(LUserDataAccess), "userData");
			LevelPlayedLUser record = LUserDataAccess.Instance().GetFirstUser().Levels[LevelsDataAccess.GetSPAdventureFirstLevel().Id];
			// Three loads score 2100, 1600 and 1600. The best score and stars stay at 2100 and 3,
			// and each load counts once as played and once as won.
			Assert.Equal(new[] { 2100, 3, 3, 3 }, new[] { record.MaxScore, record.StarsWinned, record.TimesPlayed, record.TimesWinned });

			Start("Menu");
			EndGameScene.gamePlayed = Won(1, 2100, 3);
			Player.Load("EndGame");
			Host.Wait(0.1f);
			Host.Click("Back");
			Host.Wait(1);
			Assert.Equal("Levels", Application.loadedLevelName);
			Assert.Contains("level 2: LevelOpen, 0 stars, LevelBack", Screen());
		}

		[Fact]
		public void WonToolsFollowTheRewardTablesAndNewOnesAreMarked()
		{
			End(() => Won(3, 5000, 3), () => Report(Won(2, 4000, 3)));
			Assert.Equal(2, LUserLogic.GetBonusTools()[(int)Tool.EXTRA_TIME].Quantity);
			// Only the extra-time tool shows in the won-tools box, marked new, and its count text
			// matches the stored quantity of 2.
			Assert.Equal(new[] { "ToolExtraTime" }, Find<BoxBonusTool>("WonTools").BonusToolsShowed.Select(t => t.name));
			Assert.Contains("tool EXTRA_TIME (new)", Screen());
			Assert.Contains("ToolExtraTimeCountText: x2", Screen());

			End(() => Lost(3, 100));
			Assert.True(Find<BoxBonusTool>("WonTools").noBonusToolGO.activeSelf);
		}

		static bool Won(string star) { return Find<Animator>(star).State == "Won"; }

		[Fact]
		public void ThePanelShowsTheStarsThePointsAndThenTheTools()
		{
			End(() => Won(3, 5000, 3));
			string screen = Screen();
			Assert.Contains("EndLevelText: Level 3", screen);
			Assert.Contains("EndTitleText: You win!", screen);
			Assert.False(Host.Find("LoseReason"));
			Assert.False(Won("EndStar1"));
			Assert.Equal(string.Empty, Find<TextMesh>("EndPointsText").text);
			// Panel timeline: the first star lights at 0.7 s while the points still count up, the
			// third at 1.4 s. The full 5000 and the won tool appear at 1.9 s, and its lock opens
			// by 2.9 s.
			Host.Wait(0.7f);
			Assert.True(Won("EndStar1"));
			Assert.False(Won("EndStar2"));
			Assert.InRange(int.Parse(Find<TextMesh>("EndPointsText").text), 1, 4999);
			Host.Wait(0.7f);
			Assert.True(Won("EndStar3"));
			Assert.Equal("Idle", Find<Animator>("ToolExtraTime").State);
			Host.Wait(0.5f);
			Assert.Equal("5000", Find<TextMesh>("EndPointsText").text);
			Assert.Equal("Won", Find<Animator>("ToolExtraTime").State);
			Assert.Equal("Idle", Find<Animator>("ToolExtraTimeLock").State);
			Host.Wait(1f);
			Assert.Equal("Unlocked", Find<Animator>("ToolExtraTimeLock").State);

			End(() => Lost(3, 100));
			Assert.Contains("EndTitleText: You lose", Screen());
			Assert.Contains("ReasonText: Time is up", Screen());
			Assert.Equal("ConstraintTIME", Find<BarInfo>("ReasonIcon").spriteRendererIcon.sprite.name);
			Assert.False(Host.Find("Stars"));
			Assert.False(Host.Find("NextLevel"));

			End(() => Lost(3, 0));
			Host.Wait(1f);
			// With zero points the counter still ends on "0" rather than staying empty.
			Assert.Equal("0", Find<TextMesh>("EndPointsText").text);
		}

		[Fact]
		public void TheButtonsWaitForTheAfterGameAdAndLoadTheirScene()
		{
			End(() => Won(3, 5000, 3));
			// 0.05 minutes is 3 seconds, so after the 3-second wait an ad is due when NextLevel is
			// clicked.
			Find<AdsAfterGame>("AdsAfterGame").minutesBetweenAds = 0.05f;
			Host.Wait(3);
			Host.Click("NextLevel");
			Host.Wait(1);
			Assert.Equal(4, GameScene.level.LevelNumber);
			Assert.Equal("Game", Application.loadedLevelName);
			float lastAd = AdsAfterGame.timeLastAd;
			Assert.True(lastAd > 0f);

			EndGameScene.gamePlayed = Won(3, 5000, 3);
			Player.Load("EndGame");
			Host.Wait(0.1f);
			Find<AdsAfterGame>("AdsAfterGame").minutesBetweenAds = 0.05f;
			Host.Click("Restart");
			Host.Wait(1);
			Assert.Equal(3, GameScene.level.LevelNumber);
			// Restart comes less than 3 seconds after that ad, so no new ad is shown and its time
			// is unchanged.
			Assert.Equal(lastAd, AdsAfterGame.timeLastAd);
		}

		[Fact]
		public void OpenedByItselfTheSceneShowsItsSampleResult()
		{
			System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("dotnet", "Example.dll --scene EndGame --data " + folder)
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				WorkingDirectory = System.AppContext.BaseDirectory
			};
			using (System.Diagnostics.Process host = System.Diagnostics.Process.Start(start))
			{
				host.StandardInput.Write("wait 3\nshow\nquit\n");
				host.StandardInput.Close();
				System.Text.StringBuilder errors = new System.Text.StringBuilder();
				host.ErrorDataReceived += (sender, e) => errors.AppendLine(e.Data);
				// Standard error goes to its own handler while standard output is read to the end,
				// so neither pipe fills and blocks the child.
				host.BeginErrorReadLine();
				string screen = host.StandardOutput.ReadToEnd();
				host.WaitForExit();
				Assert.DoesNotContain("Exception", errors.ToString());
				Assert.Contains("EndLevelText: Level 1", screen);
				Assert.Contains("EndTitleText: You lose", screen);
				Assert.Contains("EndPointsText: 950", screen);
			}
		}
	}
}
