/*
 * Plays a normal or boss level with one constraint pushed to its limit, then checks the board, its
 * warning and the lose reason stored on the played level. WaitForEnd stops stepping once the level
 * leaves the game state, so its seconds are only an upper bound.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Kind = Level.Constraint.ConstraintKind;

namespace Tests
{
	/// <summary>Each constraint ends the level: won when the stars pass it, lost otherwise with it as the reason.</summary>
	public class ConstraintTests : GameSession
	{
		static void WaitForEnd(float seconds)
		{
			for (int i = 0; i < seconds / Player.FrameLength && Game.isGameState(); i++) Player.Step();
		}

		/// <summary>
		/// True while that warning's animator is in its Showed state.
		/// </summary>
		static bool Warning(string name) { return Find<Animator>(name).State == "Showed"; }

		static float Needle() { return Find<Transform>("Needle").rotation.eulerAngles.z; }

		[Fact]
		public void TheClockRunsOutAndTheStarsDecide()
		{
			Play(() => Normal(50, 100000, 200000, C(Kind.TIME, 12)));
			StartGame();
			Host.Wait(1f);
			Assert.Equal("0:11", Find<TextMesh>("TimeBoard").text);
			// A full needle turn stands for this level's 12 seconds, so 11 seconds left puts the
			// angle above 300 and at most 330 degrees.
			Assert.Equal(11, Mathf.CeilToInt(Needle() * 12f / 360f));
			Assert.False(Warning("TimeWarning"));
			Host.Wait(1.5f);
			// The time warning comes on between 1 and 2.5 seconds into the 12.
			Assert.True(Warning("TimeWarning"));
			WaitForEnd(12);
			Assert.Equal("0:00", Find<TextMesh>("TimeBoard").text);
			// The first star needs only 50 points, so the level counts as won when the clock ends.
			Assert.True(Game.isWinnedGameState());

			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 3)));
			StartGame();
			WaitForEnd(5);
			Assert.True(Game.isLostedGameState());
			Assert.Equal(Kind.TIME, Game.GetLevelPlayed().loseReason.ConstraintType);
		}

		[Fact]
		public void BadMovesRunOut()
		{
			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 100), C(Kind.BAD_MOVE, 2)));
			StartGame();
			Swipe(Wrong(WaitForCar()));
			// After the first of the two allowed bad moves the warning shows but play goes on; the
			// second bad move ends the level.
			Assert.True(Warning("BadMovesWarning"));
			Assert.True(Game.isGameState());
			Host.Wait(0.3f);
			Swipe(Wrong(WaitForCar()));
			Assert.True(Game.isLostedGameState());
			Assert.Equal(Kind.BAD_MOVE, Game.GetLevelPlayed().loseReason.ConstraintType);
		}

		[Fact]
		public void ASmallCarStoppingInTheNoParkingTailEndsTheLevel()
		{
			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 100), C(Kind.ANTI_PARK, 3)));
			QueueRoadPart[] parts = Player.Objects.Select(o => o.GetComponent<QueueRoadPart>()).Where(p => p != null).Reverse().ToArray();
			Assert.Equal(new[] { "Normal", "Normal", "Normal", "AntiPark" }, parts.Take(4).Select(p => p.animator.State));
			StartGame();
			// No swipes are made, so the queue fills until a car stops in the no-parking part;
			// four small cars have stopped by then.
			WaitForEnd(30);
			Assert.True(Game.isLostedGameState());
			Assert.Equal(Kind.ANTI_PARK, Game.GetLevelPlayed().loseReason.ConstraintType);
			Assert.Equal(4, Queue().Count(m => m.StopAtLeastOneTime));
		}

		[Fact]
		public void ABossLevelsPointsDrainToZero()
		{
			Play(() =>
			{
				Level boss = Level.CreateBossLevel(60, GameMode.SP_ADVENTURE, 1000, 4, 0, 1);
				boss.Add(C(Kind.TIME, 100));
				// The boss level's starting points drain to zero within a second of frames, which
				// shows the warning and loses the level.
				boss.Add(C(Kind.POINT_DECREASE_TIME, 1000));
				return boss;
			});
			StartGame();
			Assert.False(Warning("PointsWarning"));
			WaitForEnd(1);
			Assert.True(Warning("PointsWarning"));
			Assert.Equal(0, Game.PointsSpot.Points);
			Assert.True(Game.isLostedGameState());
			Assert.Equal(Kind.POINT_DECREASE_TIME, Game.GetLevelPlayed().loseReason.ConstraintType);
		}

		[Fact]
		public void BombCarsExplodeAtTheEndOfTheirCountdown()
		{
			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 100), new Level.Constraint(new[] { 2, 100, 5 }, Kind.BOMB_CAR, false)));
			// Without the bad-move frame, the bomb frame takes the next slot under the clock's.
			Assert.Equal(new[] { 0f, -1.2f, -2.4f }, new[] { "TimeFrame", "BombCarsFrame", "TopFrame" }.Select(f => Find<Transform>(f).localPosition.y));
			StartGame();
			Host.Wait(1f);
			MiniCar bomb = Queue()[0];
			// One second in, the head of the queue shows its bomb countdown.
			Assert.True(bomb.carBomb.intDecreaser.gameObject.activeSelf);
			Host.Wait(5f);
			// Five seconds later that car has exploded and the bomb counter has dropped from 2 to
			// 1.
			Assert.False(bomb);
			Assert.Equal(1, Find<IntDecreaser>("BombCars").Value);
			Assert.True(Warning("BombCarsWarning"));
			WaitForEnd(5);
			Assert.True(Game.isLostedGameState());
			Assert.Equal(Kind.BOMB_CAR, Game.GetLevelPlayed().loseReason.ConstraintType);

			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 100), new Level.Constraint(new[] { 2, 100, 4 }, Kind.BOMB_CAR, false)));
			// The first car leaves the queue with a second left and is swiped at once: it never explodes.
			StartGame();
			SwipeRight();
			Host.Wait(1.2f);
			Assert.Equal(2, Find<IntDecreaser>("BombCars").Value);
		}

		[Fact]
		public void TheGarageSpeedsUpEveryFewCars()
		{
			// With DIFFICULTY 2 the difficulty rises every two cars: 1 at the start, 2 once two
			// cars are queued, 3 once four are.
			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 100), C(Kind.DIFFICULTY, 2)));
			Garage garage = Find<Garage>("Garage");
			Assert.Equal("1", Find<TextMesh>("DifficultyText").text);
			StartGame();
			// Capped at 500 frames, so a stalled garage fails the assertion instead of hanging.
			for (int i = 0; i < 500 && Queue().Count < 2; i++) Player.Step();
			Assert.Equal(2, garage.difficultyBoard.Difficulty);
			Assert.Equal("Faster", Find<Animator>("GarageScreen").State);
			for (int i = 0; i < 500 && Queue().Count < 4; i++) Player.Step();
			Assert.Equal("3", Find<TextMesh>("DifficultyText").text);
		}
	}
}
