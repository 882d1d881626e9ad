/*
 * Grants a user bonus tools, plays a level and checks each tool button. A click before the game
 * starts spends nothing. During play, slow-down, paint, explode, extra time and power cut each
 * change the garage, the car queue or the clock and use up one tool. The tool box shows only owned
 * tools and moves the rest left as they run out. A last short level checks that a power cut
 * lasting past the end of the level leaves the garage stopped.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using Kind = Level.Constraint.ConstraintKind;
using Tool = BonusTool.BonusToolType;

namespace Tests
{
	public class ToolTests : GameSession
	{
		/// <summary>
		/// Reads how many of the tool the user owns right now from LUserLogic.
		/// </summary>
		static int Owned(Tool tool) { return LUserLogic.GetBonusTools()[(int)tool].Quantity; }

		/// <summary>
		/// Names of the tool buttons the box currently shows, in display order.
		/// </summary>
		static string[] Shown() { return Find<BoxBonusTool>("BoxBonusTool").BonusToolsShowed.Select(t => t.name).ToArray(); }

		[Fact]
		public void ToolButtonsUseTheUsersToolsOnlyWhilePlaying()
		{
			// The star thresholds are far out of reach, so the level does not end on score, and
			// the setup step grants one of each of the five tools.
			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 100), C(Kind.DIFFICULTY, 100)), 0, () =>
			{
				foreach (Tool tool in new[] { Tool.GARAGE_DIFFICULTY_DECREASE, Tool.PAINT_CAR, Tool.EXPLODE_CARS, Tool.ELECTRICITY_FAILURE, Tool.EXTRA_TIME })
					LUserLogic.AddBonusTool((int)tool, false, 1);
			});
			Assert.Equal(5, Shown().Length);
			// Clicking before StartGame must leave the extra-time tool unspent.
			Host.Click("ToolExtraTime");
			Assert.Equal(1, Owned(Tool.EXTRA_TIME));

			StartGame();
			while (Queue().Count < 3) Player.Step();
			Host.Click("ToolSlowDown");
			// With three cars queued, slow-down drops the garage difficulty to 0 and its button
			// leaves the box.
			Assert.Equal(0, Find<Garage>("Garage").difficultyBoard.Difficulty);
			Assert.Equal(0, Owned(Tool.GARAGE_DIFFICULTY_DECREASE));
			Assert.Equal(new[] { "ToolPaint", "ToolExplode", "ToolPowerCut", "ToolExtraTime" }, Shown());
			Host.Wait(0.5f);
			// Half a second later the remaining buttons have shifted, with ToolPaint at x = -1.5
			// (checked to three decimals).
			Assert.Equal(-1.5f, Host.Find("ToolPaint").transform.localPosition.x, 3);

			Host.Click("ToolPaint");
			// Paint leaves every queued car with the same direction, and explode then empties the
			// queue.
			Assert.Single(Queue().Select(m => m.ValidDirection).Distinct());
			Host.Click("ToolExplode");
			Assert.Empty(Queue());

			int clock = Clock();
			Host.Click("ToolExtraTime");
			// Extra time adds 40 to the clock.
			Assert.Equal(clock + 40, Clock());

			Host.Click("ToolPowerCut");
			Assert.Equal("Stopped", Find<Animator>("GarageScreen").State);
			// During the power cut no cars arrive for 4.5 s, and after 6 s in total the garage is
			// working again.
			Host.Wait(4.5f);
			Assert.Empty(Queue());
			Host.Wait(1.5f);
			Assert.Equal("Working", Find<Animator>("GarageScreen").State);

			Assert.Equal(0, Owned(Tool.PAINT_CAR));
			Assert.Empty(Shown());
			while (Queue().Count < 3) Player.Step();
			int colours = Queue().Select(m => m.ValidDirection).Distinct().Count();
			Assert.True(colours > 1);
			// Using paint directly with none owned leaves the number of directions unchanged and
			// shows the no-tool object.
			One<BoxBonusToolController>().DoAction(ActionType.GAME_SCENE_USE_BT_PAINT_CAR, null);
			Assert.Equal(colours, Queue().Select(m => m.ValidDirection).Distinct().Count());
			Assert.True(Find<BoxBonusTool>("BoxBonusTool").noBonusToolGO.activeSelf);

			// A power cut still running when the level ends does not start the garage again.
			Play(() => Normal(100000, 200000, 300000, C(Kind.TIME, 4)), 0, () => LUserLogic.AddBonusTool((int)Tool.ELECTRICITY_FAILURE, false, 1));
			// A four-second level with a power cut and a 5.5 s wait ends lost.
			StartGame();
			Host.Click("ToolPowerCut");
			Host.Wait(5.5f);
			Assert.True(Game.isLostedGameState());
			Assert.Equal("Game", Application.loadedLevelName);
			Assert.Equal("Stopped", Find<Animator>("GarageScreen").State);
		}
	}
}
