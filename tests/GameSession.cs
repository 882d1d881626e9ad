using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Kind = Level.Constraint.ConstraintKind;

namespace Tests
{
	/// <summary>A Game scene with a level of the test's own, entered from the Menu.</summary>
	public abstract class GameSession : Session
	{
		/// <summary>A normal level numbered 60 (queue road 4), whose stars need these points.</summary>
		protected static Level Normal(int one, int two, int three, params Level.Constraint[] constraints)
		{
			Level level = Level.CreateNormalLevel(60, GameMode.SP_ADVENTURE, one, two, three, 4, 0, 1);
			foreach (Level.Constraint c in constraints) level.Add(c);
			return level;
		}

		protected static Level.Constraint C(Kind kind, int value, bool tutorial = false) { return new Level.Constraint(value, kind, tutorial); }

		/// <summary>Plays a level made once the services are up (the campaign needs them).</summary>
		protected void Play(System.Func<Level> level, int progress = 0, System.Action setUp = null, string account = null)
		{
			Start("Menu", 1, account);
			Pass(progress);
			if (setUp != null) setUp();
			GameScene.level = level();
			Player.Load("Game");
			Host.Wait(0.3f);
		}

		protected static GameController Game { get { return One<GameController>(); } }

		/// <summary>The seconds the clock shows.</summary>
		protected static int Clock()
		{
			string[] t = Find<TextMesh>("TimeBoard").text.Split(':');
			return int.Parse(t[0]) * 60 + int.Parse(t[1]);
		}

		protected static Car CurrentCar()
		{
			return Player.Objects.Select(o => o.GetComponent<Car>()).FirstOrDefault(c => c != null && c.ChosenDirection == Direction.NONE && c.gameObject.activeInHierarchy);
		}

		/// <summary>The small cars in the queue, head first (not those leaving it for the roads).</summary>
		protected static List<MiniCar> Queue()
		{
			return Player.Objects.Select(o => o.GetComponent<MiniCar>()).Where(m => m != null && m.GetComponent<Animator>().State != "TeleportDown").ToList();
		}

		protected static string KeyFor(Direction d)
		{
			return d == Direction.UP ? "UpArrow" : d == Direction.RIGHT ? "RightArrow" : d == Direction.DOWN ? "DownArrow" : "LeftArrow";
		}

		protected static Direction Right(Car car) { return car.ValidDirection == Direction.ANY ? Direction.UP : car.ValidDirection; }

		protected static Direction Wrong(Car car) { return (Direction)((int)Right(car) % 4 + 1); }

		/// <summary>Runs frames until a car waits at the roads (at most ten seconds).</summary>
		protected static Car WaitForCar()
		{
			for (int i = 0; i < 500 && CurrentCar() == null; i++) Player.Step();
			return CurrentCar();
		}

		protected static void Swipe(Direction d) { Host.Key(KeyFor(d)); }

		/// <summary>Swipes the waiting car the right way, once it is there.</summary>
		protected static void SwipeRight()
		{
			Swipe(Right(WaitForCar()));
			Host.Wait(0.2f);
		}

		protected static void StartGame()
		{
			Swipe(Direction.RIGHT);
			Host.Wait(0.2f);
		}
	}
}
