/*
 * Plays the Game scene through GameSession. It covers the tutorial start, points per swipe, stars
 * and the boss win, pausing, and the end banner that hands the result to EndGame. Gain measures
 * the points one action earns by reading the points spot before and after it.
 */
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Kind = Level.Constraint.ConstraintKind;

namespace Tests
{
	public class GameTests : GameSession
	{
		[Fact]
		public void TheTutorialCarStartsTheGameAndTheNextCarsComeFromTheQueue()
		{
			Play(() => LevelsDataAccess.GetSPAdventureLevel(5));
			// Campaign level 5 opens on its tutorial window. An UP swipe keeps the tutorial and
			// costs no bad move; RIGHT starts play.
			Assert.True(Game.isTutorialGameState());
			Assert.Equal("Creation", Find<Animator>("WindowsTutorial(Clone)").State);
			Assert.Contains("You may make 5 bad moves", Screen());
			Swipe(Direction.UP);
			Assert.True(Game.isTutorialGameState());
			Assert.Equal(5, Find<IntDecreaser>("BadMoves").Value);
			Swipe(Direction.RIGHT);
			Assert.True(Game.isGameState());
			Assert.Equal("Destruction", Find<Animator>("WindowsTutorial(Clone)").State);
			Assert.Null(CurrentCar());

			Host.Wait(3);
			Assert.True(Queue().Count >= 2);
			Car car = CurrentCar();
			Assert.NotNull(car);
			Direction head = Queue()[0].ValidDirection;
			Swipe(Right(car));
			// The next car to wait at the roads takes the valid direction of the queue's head.
			Assert.Equal(head, WaitForCar().ValidDirection);
		}
	
		/// <summary>
		/// Works only when the action awards its points before returning, as a key swipe does here.
		/// </summary>
		static int Gain(System.Action action)
		{
			int before = Game.PointsSpot.Points;
			action();
			return Game.PointsSpot.Points - before;
		}

		[Fact]
		public void SwipesScoreByReactionTimeCombosAndActiveRoads()
		{
			Play(() => Normal(900, 950, 1000, C(Kind.TIME, 100), C(Kind.BAD_MOVE, 5)));
			StartGame();
			Car car = WaitForCar();
			Host.Wait(0.5f);
			// A right swipe 0.5 s after the car arrives earns 121 points and the word Good.
			Assert.Equal(121, Gain(() => Swipe(Right(car))));
			Host.Wait(0.3f);
			Assert.Equal(Game.PointsSpot.Points.ToString(), Find<TextMesh>("PointsSpot").text);
			Assert.Equal("Good", Find<TextMesh>("PointWord(Clone)").text);
			Assert.True(Find<UnityEngine.UI.Image>("BarPoints").fillAmount > 0.05f);

			// GameScene.level still holds the same level, so this reload replays it from the
			// start.
			Player.Load("Game");
			Host.Wait(0.3f);
			StartGame();
			car = WaitForCar();
			Find<Road>(Example.Scenes.Game.Colour(Right(car)) + "Road").Activate(4);
			Host.Wait(0.5f);
			// The same 0.5 s reaction now earns 243, so the active road in the car's colour is the
			// only difference from the 121 above.
			Assert.Equal(243, Gain(() => Swipe(Right(car))));

			car = WaitForCar();
			Swipe(Wrong(car));
			Swipe(Wrong(WaitForCar()));
			Assert.Equal(4, Find<IntDecreaser>("BadMoves").Value);
			Host.Wait(0.3f);
			Assert.Contains("PointWord(Clone): Miss!", Screen());

			for (int i = 0; i < 200 && Queue().Count < 2; i++) Player.Step();
			car = WaitForCar();
			Host.Wait(0.5f);
			// Painting the whole queue in the waiting car's colour lets one held key swipe car
			// after car, which builds the combo.
			foreach (MiniCar mini in Queue()) mini.Paint(car.ValidDirection);
			Host.Hold(KeyFor(Right(car)), 0.5f);
			Host.Wait(0.2f);
			Assert.Contains("PointWord(Clone): Amazing! | Combo x2", Screen());

			// A car made while the key is held is swiped in its first frame and flies off too.
			foreach (MiniCar mini in Queue()) mini.Paint(car.ValidDirection);
			Host.Hold(KeyFor(Right(car)), 1f);
			Assert.True(Player.Objects.Select(o => o.GetComponent<Car>()).Count(c => c != null && c.ChosenDirection == Direction.NONE && c.gameObject.activeInHierarchy) <= 1);
		}
	
		[Fact]
		public void StarsLightAtTheirPointsAndThreeStarsWinAtOnce()
		{
			Play(() => Normal(200, 400, 600, C(Kind.TIME, 100)));
			StartGame();
			Star[] stars = { Find<Star>("Star1"), Find<Star>("Star2"), Find<Star>("Star3") };
			int[] targets = { 200, 400, 600 };
			// Each right swipe is checked at once: a star lights exactly when the points reach its
			// target, and reaching 600 wins without waiting for the clock.
			while (Game.isGameState())
			{
				SwipeRight();
				int points = Game.PointsSpot.Points;
				for (int i = 0; i < 3; i++)
					Assert.Equal(points >= targets[i], stars[i].Winned);
				Assert.Equal(points >= 600, Game.isWinnedGameState());
			}
			Assert.Equal(3, Game.PointsSpot.WinnedStars);

			Play(() =>
			{
				Level boss = Level.CreateBossLevel(60, GameMode.SP_ADVENTURE, 1000, 4, 0, 1);
				boss.Add(C(Kind.TIME, 100));
				return boss;
			});
			// This boss level starts at 250 points, and its stars stay unlit until the level is
			// won with 1000 or more.
			Assert.Equal(250, Game.PointsSpot.Points);
			StartGame();
			while (Game.isGameState())
			{
				Assert.False(Find<BossStars>("BossStars").Winned);
				SwipeRight();
			}
			Assert.True(Game.PointsSpot.Points >= 1000);
			Assert.True(Game.isWinnedGameState());
			Assert.Equal(3, Game.PointsSpot.WinnedStars);
		}
	
		[Fact]
		public void PauseFreezesTimeAndItsWindowResumesRestartsOrGoesBack()
		{
			Play(() => LevelsDataAccess.GetSPAdventureLevel(3));
			StartGame();
			Host.Key("Escape");
			Assert.True(Game.isPauseGameState());
			// Pausing sets the time scale to 0, so the clock still shows the same text two seconds
			// later.
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal("Creation", Find<Animator>("PauseWindow").State);
			Assert.Contains("LevelNumberText: Level 3", Screen());
			string clock = Find<TextMesh>("TimeBoard").text;
			Host.Wait(2);
			Assert.Equal(clock, Find<TextMesh>("TimeBoard").text);
			Host.Click("Resume");
			Assert.True(Game.isGameState());
			Assert.Equal(1f, Time.timeScale);

			Host.Click("Pause");
			Host.Click("Restart");
			Host.Wait(1);
			Assert.True(Game.isTutorialGameState());
			Assert.Equal(3, Game.Level.LevelNumber);

			Host.Key("Escape");
			Host.Click("Levels");
			Host.Wait(1);
			Assert.Equal("Levels", Application.loadedLevelName);
		}

		[Fact]
		public void TheBannerShowsAndTheEndGameSceneLoadsWithTheResult()
		{
			Play(() => Normal(50, 100000, 200000, C(Kind.TIME, 3)));
			StartGame();
			Host.Wait(3);
			// Three seconds in, the clock has run out. With the first star reached the green
			// banner shows, and 2.5 s later EndGame loads with the points, one star and a passed
			// result.
			Assert.Equal("GreenBanner", Find<Animator>("PreEndGameWindows").State);
			int points = Game.PointsSpot.Points;
			Host.Wait(2.5f);
			Assert.Equal("EndGame", Application.loadedLevelName);
			Assert.True(EndGameScene.gamePlayed.passed);
			Assert.Equal(points, EndGameScene.gamePlayed.points);
			Assert.Equal(1, EndGameScene.gamePlayed.starsWinned);

			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 2)));
			StartGame();
			Host.Wait(2);
			// With every star out of reach, the red banner shows and the result carries TIME as
			// the lose reason.
			Assert.Equal("RedBanner", Find<Animator>("PreEndGameWindows").State);
			Host.Wait(2.5f);
			Assert.False(EndGameScene.gamePlayed.passed);
			Assert.Equal(Kind.TIME, EndGameScene.gamePlayed.loseReason.ConstraintType);
		}
	}
}
