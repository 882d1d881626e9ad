// Part of the host: the data lists that the Unity scenes' inspectors would hold (unlock levels,
// rewards, the worker's gifts, feedback words, tips).
using System.Collections.Generic;
using UnityEngine;
using Kind = Level.Bonu.BonusKind;
using Tool = BonusTool.BonusToolType;
using Reward = BonusToolsReward;

namespace Example.Scenes
{
	/// <summary>
	/// Each method builds new lists and objects on every call, so callers can change what they get
	/// without affecting later calls.
	/// </summary>
	public static class Data
	{
		/// <summary>The adventure progress at which each bonus car can appear.</summary>
		public static List<BonusEffectUnlockment> BonusEffectUnlocks()
		{
			List<BonusEffectUnlockment> list = new List<BonusEffectUnlockment>();
			// Each pair becomes one unlockment holding the kind and its progress level; for
			// example, PAINT_CAR appears from level 4 and EXTRA_COUNTER_CAR_BOMBS from 52.
			foreach (KeyValuePair<Kind, int> u in new Dictionary<Kind, int> {
				{ Kind.EXTRA_POINTS, 1 }, { Kind.ATIVE_ROAD, 2 }, { Kind.EXTRA_TIME, 3 }, { Kind.PAINT_CAR, 4 },
				{ Kind.EXTRA_COUNTER_BAD_MOVES, 6 }, { Kind.ANTI_PARK_DECREASE, 12 }, { Kind.GARAGE_DIFFICULTY_DECREASE, 32 },
				{ Kind.EXTRA_COUNTER_CAR_BOMBS, 52 } })
				list.Add(new BonusEffectUnlockment { type = u.Key, level = u.Value });
			return list;
		}

		/// <summary>The adventure progress at which each bonus tool unlocks.</summary>
		public static List<BonusToolUnlockment> BonusToolUnlocks()
		{
			List<BonusToolUnlockment> list = new List<BonusToolUnlockment>();
			// The same pattern as the bonus cars, but for tools; EXTRA_TIME unlocks at 3 and
			// GARAGE_DIFFICULTY_DECREASE at 32.
			foreach (KeyValuePair<Tool, int> u in new Dictionary<Tool, int> {
				{ Tool.EXTRA_TIME, 3 }, { Tool.PAINT_CAR, 6 }, { Tool.EXPLODE_CARS, 12 }, { Tool.ELECTRICITY_FAILURE, 20 },
				{ Tool.GARAGE_DIFFICULTY_DECREASE, 32 } })
				list.Add(new BonusToolUnlockment { type = u.Key, level = u.Value });
			return list;
		}

		/// <summary>
		/// Every tool gets its own entry with quantity 1, so a repeated tool is not merged:
		/// Tools(RANDOM, RANDOM) gives two entries of 1, not one entry of 2.
		/// </summary>
		static List<Reward.BonusToolQuantity> Tools(params Tool[] tools)
		{
			List<Reward.BonusToolQuantity> list = new List<Reward.BonusToolQuantity>();
			foreach (Tool t in tools)
				list.Add(new Reward.BonusToolQuantity { type = t, quantity = 1 });
			return list;
		}

		/// <summary>
		/// Copies each argument straight into the reward; the tools are expanded through Tools, one
		/// entry each.
		/// </summary>
		static Reward.BonusToolRewardStars ByStars(int stars, Reward.Restriction restriction, int probablity, params Tool[] tools)
		{
			return new Reward.BonusToolRewardStars { starsWinned = stars, restrition = restriction, probablity = probablity, bonusTools = Tools(tools) };
		}

		/// <summary>Tools won by the stars of a level (0 for a lost level).</summary>
		public static List<Reward.BonusToolRewardStars> RewardsByStars()
		{
			// There is one entry for each star count from 3 down to 0. The probabilities fall from
			// 100 to 10, and three stars gives two random tools where one or two stars gives one.
			return new List<Reward.BonusToolRewardStars> {
				ByStars(3, Reward.Restriction.FIRST_TIME_WINNED, 100, Tool.RANDOM, Tool.RANDOM),
				ByStars(2, Reward.Restriction.FIRST_TIME_WINNED, 100, Tool.RANDOM),
				ByStars(1, Reward.Restriction.FIRST_TIME_PLAYED, 50, Tool.RANDOM),
				ByStars(0, Reward.Restriction.NONE, 10, Tool.RANDOM)
			};
		}

		/// <summary>Each boss level's own reward, the first time it is won.</summary>
		public static List<Reward.BonusToolRewardLevelNumber> RewardsByLevel()
		{
			List<Reward.BonusToolRewardLevelNumber> list = new List<Reward.BonusToolRewardLevelNumber>();
			// Level runs 10, 20, … 100, giving ten entries, each guaranteed (probability 100) and
			// each holding one EXTRA_TIME plus two RANDOM tools.
			for (int level = 10; level <= 100; level += 10)
				list.Add(new Reward.BonusToolRewardLevelNumber { levelNumber = level, restrition = Reward.Restriction.FIRST_TIME_WINNED, probablity = 100,
					bonusTools = Tools(Tool.EXTRA_TIME, Tool.RANDOM, Tool.RANDOM) });
			return list;
		}

		/// <summary>The workers who may stand on the level map, and what they give.</summary>
		public static List<Worker.WorkerData> Workers()
		{
			// The appear probabilities add up to 100 (50 + 25 + 25). Only the Foreman gives a
			// RANDOM tool; the other two give their own tool type, with probability 70.
			return new List<Worker.WorkerData> {
				new Worker.WorkerData { type = "Foreman", sprite = Build.Art("Foreman"), appearProbablity = 50, bonusToolProbablity = 50, bonusType = Tool.RANDOM, quantity = 1, audioClip = Build.Clip("Hello") },
				new Worker.WorkerData { type = "Painter", sprite = Build.Art("Painter"), appearProbablity = 25, bonusToolProbablity = 70, bonusType = Tool.PAINT_CAR, quantity = 1, audioClip = Build.Clip("Hello") },
				new Worker.WorkerData { type = "Clockmaker", sprite = Build.Art("Clockmaker"), appearProbablity = 25, bonusToolProbablity = 70, bonusType = Tool.EXTRA_TIME, quantity = 1, audioClip = Build.Clip("Hello") }
			};
		}

		static PointsFeedBack.IntWordKey Word(int points, MultiLanguageSupport.WordKey key, Color color)
		{
			return new PointsFeedBack.IntWordKey { intValue = points, wordKey = key, color = color };
		}

		/// <summary>Words by points, lowest first.</summary>
		public static List<PointsFeedBack.IntWordKey> FeedbackWords()
		{
			// The thresholds climb 60, 150, 250, 350, each with its own colour; the list is kept
			// in ascending order.
			return new List<PointsFeedBack.IntWordKey> {
				Word(60, MultiLanguageSupport.WordKey.BAD, new Color(1f, 0.4f, 0f)),
				Word(150, MultiLanguageSupport.WordKey.GOOD, Color.white),
				Word(250, MultiLanguageSupport.WordKey.PERFECT, new Color(0f, 1f, 0f)),
				Word(350, MultiLanguageSupport.WordKey.AWESOME, new Color(0f, 1f, 1f))
			};
		}

		/// <summary>Words by the size of a combo.</summary>
		public static List<PointsFeedBack.IntWordKey> ComboWords()
		{
			// The combo sizes 2, 3 and 4 each map to a word, all in white.
			return new List<PointsFeedBack.IntWordKey> {
				Word(2, MultiLanguageSupport.WordKey.AMAZING, Color.white),
				Word(3, MultiLanguageSupport.WordKey.IMPOSSIBLE, Color.white),
				Word(4, MultiLanguageSupport.WordKey.OMG, Color.white)
			};
		}

		public static List<SpriteWordKey> Tips()
		{
			List<SpriteWordKey> list = new List<SpriteWordKey>();
			// Every WordKey whose name starts with "TIP_" becomes a tip, in the order
			// Enum.GetValues returns them, which is by underlying value. Each tip's sprite is
			// named after the key itself.
			foreach (MultiLanguageSupport.WordKey key in System.Enum.GetValues(typeof(MultiLanguageSupport.WordKey)))
				if (key.ToString().StartsWith("TIP_"))
					list.Add(new SpriteWordKey { wordKey = key, sprite = Build.Art(key.ToString()) });
			return list;
		}
	}
}
