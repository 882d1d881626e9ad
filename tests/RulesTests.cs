/*
 * Checks the game's rule classes without driving a scene: the level list and its pass rules, how a
 * Level stores objectives, constraints and bonuses, what a user's record keeps after several
 * plays, which bonus tools a play earns, and translated words. Most tests call StartServices,
 * which loads only the services scene on a fresh data folder and seeds Unity's random generator
 * with 1, so random rewards come out the same on every run. Reports and tool changes go through
 * LUserLogic, and reading back after the cache is cleared checks the saved file rather than
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Kind = Level.Constraint.ConstraintKind;
using Tool = BonusTool.BonusToolType;
using WordKey = MultiLanguageSupport.WordKey;

namespace Tests
{
	/// <summary>The rules the jobs rest on: the campaign, a level, the user's record, rewards, words.</summary>
	public class RulesTests : Session
	{
		[Fact]
		public void TheCampaignHasOneHundredLevelsAndItsBossesNeedThreeStars()
		{
			StartServices();
			List<Level> levels = LevelsDataAccess.GetSPAdventureLevelsList();
			// Levels are numbered 1 to 100 in order; asking for the level after 100 returns 100
			// itself.
			Assert.Equal(Enumerable.Range(1, 100), levels.Select(l => l.LevelNumber));
			Assert.Same(levels[0], LevelsDataAccess.GetSPAdventureFirstLevel());
			Assert.Equal(6, LevelsDataAccess.GetNextSPAdventureLevel(5).LevelNumber);
			Assert.Equal(100, LevelsDataAccess.GetNextSPAdventureLevel(100).LevelNumber);
			// Star thresholds must never decrease from one to three stars; the message names the
			// failing level.
			Assert.All(levels, l => Assert.True(l.OneStarPoints <= l.TwoStarPoints && l.TwoStarPoints <= l.ThreeStarPoints, "level " + l.LevelNumber));

			Level boss = LevelsDataAccess.GetSPAdventureLevel(10);
			Assert.True(boss.BossLevel);
			// Boss level 10 needs three stars, which count as both passed and finished, while
			// normal level 9 passes with one star but is not finished with two.
			Assert.False(boss.CheckIfGameIsPassed(2));
			Assert.True(boss.CheckIfGameIsPassed(3) && boss.CheckIfGameIsFinished(3));
			Level normal = LevelsDataAccess.GetSPAdventureLevel(9);
			Assert.True(normal.CheckIfGameIsPassed(1));
			Assert.False(normal.CheckIfGameIsFinished(2));
		}

		[Fact]
		public void ALevelSortsItsObjectivesAndConstraintsKeepsTheFirstOfAKindAndReplacesBonuses()
		{
			Level level = Level.CreateNormalLevel(7, GameMode.SP_ADVENTURE, 10, 20, 30, 0, 5, 1);
			// Constraints are added in the order BAD_MOVE, then TIME twice, yet the list comes out
			// as the ONE_STAR objective, then TIME, then BAD_MOVE.
			level.Add(new Level.Constraint(3, Kind.BAD_MOVE, false));
			level.Add(new Level.Constraint(60, Kind.TIME, false));
			level.Add(new Level.Constraint(99, Kind.TIME, true));
			level.Add(new Level.Bonu(1, Level.Bonu.BonusKind.EXTRA_TIME, false));
			level.Add(new Level.Bonu(2, Level.Bonu.BonusKind.EXTRA_TIME, true));

			Assert.Equal(new[] { (int)Level.Objective.ObjectiveKind.ONE_STAR, (int)Kind.TIME, (int)Kind.BAD_MOVE }, level.ObjetivesAndConstraints.Select(t => t.Type));
			// The second TIME constraint (99, with tutorial) is ignored, so the first value 60 and
			// its false tutorial flag remain.
			Assert.Equal(60, level.Get(Kind.TIME).Value);
			Assert.False(level.ConstainsThisTutorial(Kind.TIME));
			// Adding EXTRA_TIME a second time replaces the first bonus, so the later tutorial flag
			// wins.
			Assert.True(level.Get(Level.Bonu.BonusKind.EXTRA_TIME).Tutorial);
			// Level 7 in SP_ADVENTURE gets the id "1.7".
			Assert.Equal("1.7", level.Id);
		}

		[Fact]
		public void APlayedLevelIsSavedToTheDataFolderAndReadBack()
		{
			StartServices();
			Report(Won(1, 2100, 3));
			Level one = LevelsDataAccess.GetSPAdventureLevel(1);
			Report(new LevelPlayed(one, 2200, one.Get(Kind.TIME)));
			Report(Won(2, 3100, 2));
			// Level 2 is won twice, with 3100 points and 2 stars, then 2600 points and 1 star; the
			// record keeps the best score and stars and counts two plays and two wins.
			Report(Won(2, 2600, 1));
			Level three = LevelsDataAccess.GetSPAdventureLevel(3);
			Report(new LevelPlayed(three, 100, three.Get(Kind.TIME)));
			// Two PAINT_CAR tools are added and one is removed, leaving 1; removing EXPLODE_CARS,
			// which the user does not own, returns false.
			LUserLogic.AddBonusTool((int)Tool.PAINT_CAR, true, 2);
			Assert.True(LUserLogic.RemoveBonusTool((int)Tool.PAINT_CAR));
			Assert.False(LUserLogic.RemoveBonusTool((int)Tool.EXPLODE_CARS));

			// Clearing the cached user data makes GetFirstUser read playersInfo.dat from the test
			// folder.
			ResetStatic(typeof(LUserDataAccess), "userData");
			Assert.True(System.IO.File.Exists(System.IO.Path.Combine(folder, "playersInfo.dat")));
			LUser user = LUserDataAccess.Instance().GetFirstUser();
			Assert.True(user.Levels[one.Id].Passed);
			Assert.Equal(2, user.GetProgressOnMode((int)GameMode.SP_ADVENTURE));
			LevelPlayedLUser two = user.Levels[Level.ConstructUniqueId(2, GameMode.SP_ADVENTURE)];
			Assert.Equal(new[] { 3100, 2, 2, 2 }, new[] { two.MaxScore, two.StarsWinned, two.TimesPlayed, two.TimesWinned });
			LevelPlayedLUser lost = user.Levels[three.Id];
			Assert.False(lost.Passed);
			Assert.Equal(0, lost.TimesWinned);
			// The total is 3 stars from level one plus the best 2 from level two; the lost level
			// three adds none and is not passed.
			Assert.Equal(5, user.GetTotalStarsWinned());
			Assert.Equal(1, user.BonusTools[(int)Tool.PAINT_CAR].Quantity);
			// The two tools added with the true flag count toward today's total of 2.
			Assert.Equal(2, user.QuantityBonusToolWinnedToday);
		}

		static LevelPlayed Played(int number, bool won, int stars, bool firstPlayed, bool firstWon)
		{
			Level level = LevelsDataAccess.GetSPAdventureLevel(number);
			LevelPlayed played = won ? new LevelPlayed(level, level.ThreeStarPoints, stars) : new LevelPlayed(level, 0, level.Get(Kind.TIME));
			played.firstTimeLevelPlayed = firstPlayed;
			played.firstTimeLevelWinned = firstWon;
			return played;
		}

		/// <summary>
		/// Sums the quantities over all tools, so two of one tool counts the same as one each of
		/// two tools.
		/// </summary>
		static int Count(Dictionary<int, BonusToolLUser> tools) { return tools.Values.Sum(t => t.Quantity); }

		[Fact]
		public void RewardsFollowTheirRestrictionsTheBossTableAndTheUnlockedTools()
		{
			StartServices();
			BonusToolsReward reward = BonusToolsReward.Instance();
			Assert.Equal(2, Count(reward.CalculateReward(Played(15, true, 3, true, true))));
			// Winning level 15 for the first time gives two tools, and the same win without the
			// first-time flags gives nothing.
			Assert.Empty(reward.CalculateReward(Played(15, true, 3, false, false)));

			// Boss level 20 gives three tools, including EXTRA_TIME.
			Dictionary<int, BonusToolLUser> boss = reward.CalculateReward(Played(20, true, 3, true, true));
			Assert.Equal(3, Count(boss));
			Assert.True(boss.ContainsKey((int)Tool.EXTRA_TIME));
			// Level 3 gives EXTRA_TIME as a newly unlocked tool, with a quantity of 2.
			Dictionary<int, BonusToolLUser> unlocked = reward.CalculateReward(Played(3, true, 3, true, true));
			Assert.Equal(2, unlocked[(int)Tool.EXTRA_TIME].Quantity);
			Assert.True(unlocked[(int)Tool.EXTRA_TIME].NewTool);

			// Twenty draws on level 7 must only ever contain EXTRA_TIME or PAINT_CAR, and level 2
			// gives no reward at all.
			for (int i = 0; i < 20; i++)
				foreach (int tool in reward.CalculateReward(Played(7, true, 3, true, true)).Keys)
					Assert.Contains((Tool)tool, new[] { Tool.EXTRA_TIME, Tool.PAINT_CAR });
			Assert.Empty(reward.CalculateReward(Played(2, true, 3, true, true)));
		}

		[Fact]
		public void WordsComeInTheUsersLanguageWithTheirArguments()
		{
			StartServices(SystemLanguage.Spanish);
			MultiLanguageSupport words = MultiLanguageSupport.Instance();
			// With a Spanish system language the words still come out in English; the NONE key
			// yields an empty string.
			Assert.Equal("Level 3", words.GetWordArgs(WordKey.LEVEL, "3"));
			Assert.Equal(string.Empty, words.GetWord(WordKey.NONE));

			LUserLogic.SetConfiguration(GlobalConfiguration.ConfigurationType.LANGUAGE, SystemLanguage.Portuguese);
			// After the LANGUAGE setting is saved, LoadAndApplyConfiguration switches the words to
			// Portuguese, and an integer argument fills COMBOXn as "Combo x4".
			words.LoadAndApplyConfiguration();
			Assert.Equal("Opções", words.GetWord(WordKey.OPTIONS));
			Assert.Equal("Combo x4", words.GetWordArg(WordKey.COMBOXn, 4));
		}
	}
}
