/*
 * Checks the Levels map scene. OpenMap enters it from the Menu after an optional set-up of the
 * user. Markers lists the level markers, index 0 being level 1, and their positions show how far
 * the rail has slid.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Tool = BonusTool.BonusToolType;
using WordKey = MultiLanguageSupport.WordKey;

namespace Tests
{
	public class LevelsTests : Session
	{
		/// <summary>The Levels scene, entered from the Menu after setting up the user.</summary>
		void OpenMap(System.Action setUp = null)
		{
			Start("Menu");
			// setUp changes the user before the map loads, so the map shows its result.
			if (setUp != null) setUp();
			Player.Load("Levels");
			Host.Wait(0.5f);
		}

		static List<LevelWorld> Markers()
		{
			return Player.Objects.Select(o => o.GetComponent<LevelWorld>()).Where(l => l != null).ToList();
		}

		static Vector3 MarkerOne() { return Markers()[0].transform.localPosition; }

		/// <summary>
		/// Stopped first, so a later isPlaying shows a sound started by the next input.
		/// </summary>
		static AudioSource Sound(string name)
		{
			AudioSource source = Find<AudioSource>(name);
			source.Stop();
			return source;
		}

		[Fact]
		public void TheMapShowsEachLevelInTheUsersState()
		{
			OpenMap(() => Pass(10, 2));
			List<LevelWorld> markers = Markers();
			// One marker per level, 100 in all. With 10 levels passed at 2 stars, the boss level
			// 10 still shows 3 stars, level 11 is open and level 12 is locked.
			Assert.Equal(100, markers.Count);
			Assert.Equal("level 1: LevelPassed, 2 stars, LevelBackWon", Host.Marker(markers[0]));
			Assert.Equal("level 10: LevelPassed, 3 stars, BossBackWon", Host.Marker(markers[9]));
			Assert.Equal("level 11: LevelOpen, 0 stars, LevelBack", Host.Marker(markers[10]));
			Assert.Equal("level 12: locked", Host.Marker(markers[11]));
			Assert.Equal("BossBack", markers[19].levelWorldBack.spriteRenderer.sprite.name);
		}

		[Fact]
		public void ArrowsSlideTheRailByLevelsAndItsPositionIsKept()
		{
			OpenMap(() => Pass(20));
			Vector3 start = MarkerOne();
			AudioSource stuck = Sound("Stuck");
			Host.Key("RightArrow");
			Host.Wait(0.5f);
			// The rail already stands at its right end, so the stuck sound plays and nothing
			// moves.
			Assert.True(stuck.isPlaying);
			Assert.Equal(start, MarkerOne());

			AudioSource slide = Sound("RailSlide");
			Host.Key("LeftArrow");
			Assert.True(slide.isPlaying);
			Assert.True(Find<RotateInfinite>("Gear1").enable);
			Host.Wait(1);
			// One left press slides the rail by 4 while its gear turns, and the gear stops once
			// the slide ends.
			Assert.Equal(start.x - 4f, MarkerOne().x, 3);
			Assert.False(Find<RotateInfinite>("Gear1").enable);

			Host.Key("LeftArrow");
			Host.Wait(0.1f);
			Host.Key("Space");
			Host.Wait(1);
			// A second press, with Space 0.1 s into it, leaves the rail 6 from the start.
			Assert.Equal(start.x - 6f, MarkerOne().x, 3);

			Host.Key("Escape");
			Host.Wait(2);
			Player.Load("Levels");
			Host.Wait(0.1f);
			// The position survives leaving for the Menu and reloading the map.
			Assert.Equal(start.x - 6f, MarkerOne().x, 3);
		}

		[Fact]
		public void AnUnlockedMarkerOpensItsLevelWindowAndPlayStartsThatLevel()
		{
			OpenMap(() => Pass(4));
			// With 4 levels passed, clicking level 6 opens nothing; level 5 opens the window with
			// that level's data.
			Host.Click("LevelMarker(Clone)", 6);
			Assert.Equal("Idle", Find<Animator>("SelectGameWindow").State);
			Host.Click("LevelMarker(Clone)", 5);
			Assert.Equal("Creation", Find<Animator>("SelectGameWindow").State);
			string screen = Screen();
			Assert.Contains("LevelNumberText: Level 5", screen);
			Assert.Contains("Bar1ValueText: 4000", screen);
			Assert.Contains("Bar2ValueText: 60", screen);
			Assert.Contains("Bar3ValueText: 5", screen);
			Assert.Equal("Empty", Find<BarInfo>("Bar4").spriteRendererIcon.sprite.name);
			Assert.DoesNotContain("WindowStar1: won", screen);

			Host.Click("Items");
			// Clicking Items while the window is open only sets the window's warning state; the
			// items box stays idle.
			Assert.Equal("Warning", Find<Animator>("SelectGameWindow").State);
			Assert.Equal("Idle", Find<Animator>("ItemsBox").State);
			Host.Click("WindowsBackground(Clone)");
			Assert.Equal("Destruction", Find<Animator>("SelectGameWindow").State);

			Host.Wait(0.5f);
			Host.Click("LevelMarker(Clone)", 4);
			Assert.Contains("WindowStar3: won", Screen());
			Host.Click("PlayLevel");
			Host.Wait(1);
			Assert.Equal("Game", Application.loadedLevelName);
			Assert.Equal(4, GameScene.level.LevelNumber);
		}

		[Fact]
		public void TheItemsBoxShowsTheUsersToolsLaidOutForTheirNumber()
		{
			OpenMap();
			Host.Click("Items");
			Assert.Equal("Creation", Find<Animator>("ItemsBox").State);
			// With no tools only the empty notice shows, and a second click closes the box.
			Assert.True(Find<BoxBonusTool>("BoxBonusTool").noBonusToolGO.activeSelf);
			Host.Click("Items");
			Assert.Equal("Destruction", Find<Animator>("ItemsBox").State);

			OpenMap(() =>
			{
				LUserLogic.AddBonusTool((int)Tool.PAINT_CAR, false, 2);
				LUserLogic.AddBonusTool((int)Tool.EXTRA_TIME, false, 1);
			});
			Host.Click("Items");
			Host.Wait(1);
			Assert.False(Find<BoxBonusTool>("BoxBonusTool").noBonusToolGO.activeSelf);
			Assert.Equal(new[] { "ToolPaint", "ToolExtraTime" }, Find<BoxBonusTool>("BoxBonusTool").BonusToolsShowed.Select(t => t.name));
			Assert.Contains("ToolPaintCountText: x2", Screen());
			// The two tools sit centred, one unit apart, at -0.5 and 0.5.
			Assert.Equal(-0.5f, Host.Find("ToolPaint").transform.localPosition.x, 3);
			Assert.Equal(0.5f, Host.Find("ToolExtraTime").transform.localPosition.x, 3);
		}

		/// <summary>
		/// Replaces the worker list with a single entry giving this tool at the given chance. Tests
		/// set it after Load and before the first wait.
		/// </summary>
		static void OneWorker(Tool tool, int probablity)
		{
			Find<Worker>("Worker").workers = new List<Worker.WorkerData> {
				new Worker.WorkerData { type = "Test", appearProbablity = 1, bonusToolProbablity = probablity, bonusType = tool, quantity = 1 }
			};
		}

		static string Word(WordKey key, object arg = null)
		{
			return arg == null ? MultiLanguageSupport.Instance().GetWord(key) : MultiLanguageSupport.Instance().GetWordArg(key, arg);
		}

		[Fact]
		public void TheWorkersGiftIsStoredAndFliesToTheBox()
		{
			Start("Menu");
			Player.Load("Levels");
			OneWorker(Tool.PAINT_CAR, 100);
			Host.Wait(0.5f);
			Host.Click("Worker");
			Assert.Equal("BallonCreation", Find<Animator>("Ballon").State);
			// A fresh user gets only the note about level 6, and a second click hides the balloon.
			Assert.Equal(Word(WordKey.BONUS_ON_LEVEL_X, 6), Find<TextMesh>("BallonText").text);
			Host.Click("Worker");
			Assert.Equal("Hide", Find<Animator>("Ballon").State);

			Start("Menu");
			Pass(6, 0);
			Player.Load("Levels");
			OneWorker(Tool.PAINT_CAR, 100);
			Host.Wait(0.5f);
			Host.Click("Worker");
			Assert.Equal(Word(WordKey.TAKE_THIS_BONUS), Find<TextMesh>("BallonText").text);
			// With 6 levels passed the gift is stored at once and counts toward today's gifts.
			Assert.Equal(1, LUserLogic.GetBonusTools()[(int)Tool.PAINT_CAR].Quantity);
			Assert.Equal(1, LUserLogic.GetQuantityOfBonusToolsWinnedToday());
			Host.Click("Worker");
			GameObject icon = Host.Find("BallonTool");
			// The second click sends the tool icon off with no parent. It is destroyed within 2 s,
			// and the tool then shows in the items box.
			Assert.Null(icon.transform.parent);
			Host.Wait(2);
			Assert.False(icon);
			Assert.Contains("tool PAINT_CAR", ItemsScreen());
		}

		string ItemsScreen()
		{
			Host.Click("Items");
			return Screen();
		}

		[Fact]
		public void TheWorkerTellsOfTheDailyAndPerTypeLimits()
		{
			Start("Menu");
			Pass(6, 0);
			LUserLogic.AddBonusTool((int)Tool.PAINT_CAR, false, 3);
			Player.Load("Levels");
			OneWorker(Tool.PAINT_CAR, 100);
			Host.Wait(0.5f);
			Host.Click("Worker");
			// A user holding 3 paint tools gets the per-type message instead of a gift.
			Assert.Equal(Word(WordKey.TREE_BONUS_THIS_TYPE), Find<TextMesh>("BallonText").text);

			// Three more tools, added with the flag set, give the daily-limit message on the next
			// load.
			LUserLogic.AddBonusTool((int)Tool.EXTRA_TIME, true, 3);
			Player.Load("Levels");
			OneWorker(Tool.EXTRA_TIME, 100);
			Host.Wait(0.5f);
			Host.Click("Worker");
			Assert.Equal(Word(WordKey.TODAY_TREE_BONUS_WINNED), Find<TextMesh>("BallonText").text);
		}

		[Fact]
		public void AFinishedRewardedAdGivesAnUnlockedToolAndHidesTheButtonASkippedOneNeither()
		{
			OpenMap();
			Assert.Null(Host.Find("AdsButton"));

			OpenMap(() => Pass(3, 0));
			UnityEngine.Advertisements.Advertisement.Result = UnityEngine.Advertisements.ShowResult.Skipped;
			Host.Click("AdsButton");
			Assert.False(LUserLogic.GetBonusTools().ContainsKey((int)Tool.EXTRA_TIME));
			Assert.NotNull(Host.Find("AdsButton"));

			UnityEngine.Advertisements.Advertisement.Result = UnityEngine.Advertisements.ShowResult.Finished;
			Host.Click("AdsButton");
			Assert.Equal(1, LUserLogic.GetBonusTools()[(int)Tool.EXTRA_TIME].Quantity);
			Assert.Null(Host.Find("AdsButton"));
			// A finished ad gives one extra-time tool, hides the button and sends a flying tool.
			Assert.NotNull(Host.Find("FlyingTool(Clone)"));
		}

		[Fact]
		public void EscapeGoesBackToTheMenu()
		{
			OpenMap();
			Host.Key("Escape");
			Host.Wait(1);
			Assert.Equal("Menu", Application.loadedLevelName);
		}

		[Fact]
		public void PassLevelsPassesTenMoreLevelsAndReloadsTheMap()
		{
			OpenMap(() => Pass(3));
			Host.Click("PassLevels");
			Host.Wait(0.1f);
			// 3 levels passed plus 10 gives a progress of 13, and the reloaded map shows level 13
			// passed and level 14 open.
			Assert.Equal(13, LUserLogic.GetProgressOnModeAdventure());
			Assert.Equal("level 13: LevelPassed, 3 stars, LevelBackWon", Host.Marker(Markers()[12]));
			Assert.Equal("level 14: LevelOpen, 0 stars, LevelBack", Host.Marker(Markers()[13]));
		}
	}
}
