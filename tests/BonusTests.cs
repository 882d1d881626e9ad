/*
 * Checks every bonus kind in turn. A level from WithBonus carries the bonus, its car is swiped
 * left, and the opening box, the flying effect and the change it makes are checked. measures reads
 * the quantity each kind acts on, before and after the swipe. changes holds the expected
 * difference once the clock's run-down and the swipe's own points are taken out. queueAtSwipe is
 * shared with the paint measure and must be set before that measure is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Kind = Level.Constraint.ConstraintKind;
using Bonus = Level.Bonu.BonusKind;

namespace Tests
{
	public class BonusTests : GameSession
	{
		/// <summary>
		/// Adds time, bad-move, anti-park, bomb-car and difficulty constraints, so every board a
		/// measure reads is present.
		/// </summary>
		static Level WithBonus(Bonus kind)
		{
			Level level = Level.CreateNormalLevel(60, GameMode.SP_ADVENTURE, 100000, 200000, 300000, 4, 100, 1);
			level.Add(new Level.Bonu(1, kind));
			level.Add(C(Kind.TIME, 100));
			level.Add(C(Kind.BAD_MOVE, 5));
			level.Add(C(Kind.ANTI_PARK, 3));
			level.Add(new Level.Constraint(new[] { 5, 0, 5 }, Kind.BOMB_CAR, false));
			level.Add(C(Kind.DIFFICULTY, 100));
			return level;
		}

		/// <summary>
		/// The queue as it was just before the swipe. The paint measure filters it with Unity's
		/// destroyed-object test, so cars gone since then are skipped.
		/// </summary>
		static List<MiniCar> queueAtSwipe;

		/// <summary>What each bonus acts on, read before and after it acts.</summary>
		static readonly Dictionary<Bonus, Func<int>> measures = new Dictionary<Bonus, Func<int>> {
			{ Bonus.EXTRA_TIME, Clock },
			{ Bonus.EXTRA_POINTS, () => Game.PointsSpot.Points },
			{ Bonus.ATIVE_ROAD, () => Find<Road>("RedRoad").activate ? 1 : 0 },
			{ Bonus.PAINT_CAR, () => queueAtSwipe.Where(m => m).All(m => m.ValidDirection == Direction.LEFT) ? 1 : 0 },
			{ Bonus.ANTI_PARK_DECREASE, () => Player.Objects.Select(o => o.GetComponent<QueueRoadPart>()).Count(p => p != null && p.IsAntiParkArea()) },
			{ Bonus.EXTRA_COUNTER_BAD_MOVES, () => Find<IntDecreaser>("BadMoves").Value },
			{ Bonus.EXTRA_COUNTER_CAR_BOMBS, () => Find<IntDecreaser>("BombCars").Value },
			{ Bonus.GARAGE_DIFFICULTY_DECREASE, () => Find<Garage>("Garage").difficultyBoard.Difficulty }
		};

		static readonly Dictionary<Bonus, int> changes = new Dictionary<Bonus, int> {
			{ Bonus.EXTRA_TIME, 10 }, { Bonus.EXTRA_POINTS, 500 }, { Bonus.ATIVE_ROAD, 1 }, { Bonus.PAINT_CAR, 1 },
			{ Bonus.ANTI_PARK_DECREASE, -1 }, { Bonus.EXTRA_COUNTER_BAD_MOVES, 1 }, { Bonus.EXTRA_COUNTER_CAR_BOMBS, 1 },
			{ Bonus.GARAGE_DIFFICULTY_DECREASE, -1 }
		};

		[Fact]
		public void ASwipedBonusBoxOpensAndItsEffectFliesToItsTargetAndActs()
		{
			Play(() => WithBonus(Bonus.EXTRA_TIME), 52);
			foreach (Bonus kind in measures.Keys)
			{
				GameScene.level = WithBonus(kind);
				Player.Load("Game");
				Host.Wait(0.3f);
				StartGame();
				while (Queue().Count == 0) Player.Step();
				Find<Garage>("Garage").ConfigureBonusCreationProbability(0);
				Car car = WaitForCar();
				Assert.Equal(Car.Type.BONUS, car.CarType);
				while (Queue().Count < 2) Player.Step();
				queueAtSwipe = Queue();
				int before = measures[kind]();
				float time = Time.time;
				int points = Game.PointsSpot.Points;
				Swipe(Direction.LEFT);
				// Only the swipe's own points; they are removed from the EXTRA_POINTS change
				// below.
				points = Game.PointsSpot.Points - points;
				GameObject effect = car.bonusCar.BonusEffect.gameObject;
				// Timeline from the swipe: the box is opening at 0.4 s, the effect has left the
				// car by 0.9 s, and it is destroyed by 2.4 s.
				Host.Wait(0.4f);
				Assert.StartsWith("Open", car.bonusCar.bonusEffectBox.animator.State);
				Host.Wait(0.5f);
				Assert.Null(effect.transform.parent);
				Host.Wait(1.5f);
				Assert.False(effect);
				int change = measures[kind]() - before;
				// The clock kept running during the checks, so the elapsed seconds are added back.
				// If it showed 95, the bonus adds 10 and 2.4 s pass, it shows 103: 8 plus the
				// rounded 2 gives 10.
				if (kind == Bonus.EXTRA_TIME) change += (int)System.Math.Round(Time.time - time);
				if (kind == Bonus.EXTRA_POINTS) change -= points;
				Assert.True(changes[kind] == change, kind + " changed by " + change);
			}

			// A paint bonus with no small car left to paint: the effect goes without a target.
			LUserLogic.AddBonusTool((int)BonusTool.BonusToolType.ELECTRICITY_FAILURE, false, 1);
			LUserLogic.AddBonusTool((int)BonusTool.BonusToolType.EXPLODE_CARS, false, 1);
			GameScene.level = WithBonus(Bonus.PAINT_CAR);
			Player.Load("Game");
			Host.Wait(0.3f);
			StartGame();
			while (Queue().Count == 0) Player.Step();
			Car paint = WaitForCar();
			Host.Click("ToolPowerCut");
			Host.Click("ToolExplode");
			Swipe(Direction.LEFT);
			GameObject paintEffect = paint.bonusCar.BonusEffect.gameObject;
			Host.Wait(1f);
			Assert.Empty(Queue());
			Assert.False(paintEffect);
		}
	}
}
