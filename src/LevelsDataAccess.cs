/*
 * Builds and serves the single-player adventure level table: one hundred Level objects, created
 * once and cached in a static dictionary keyed by level number. Every public getter first calls
 * InitSPAdventureDic, which returns at once when the dictionary already exists, so the table is
 * built on first use and the same instances are handed out afterwards. Each entry takes its number
 * from the dictionary's current Count plus FIRST_LEVEL_NUMBER. It then gets the bonus kinds that
 * the shared BonusEffectsUnlockment reports for that number, minus any listed exceptions, then its
 * constraints, and is stored under that number. The list getter copies the dictionary's values on
 * every request, while the lookup helpers index the dictionary directly.
 */
using System;
using System.Collections.Generic;

public class LevelsDataAccess
{
	public const float BONUS_PROB_GROUP_1 = 0;
	/// <summary>
	/// Offset added to the dictionary Count when numbering entries. With 1, the keys run 1 to 100
	/// and the first entry sits at key 1. It is a mutable static, not a const, so a change only
	/// takes effect if made before the first InitSPAdventureDic call; after that the keys are
	/// fixed. GetNextSPAdventureLevel's upper clamp equals the last key only while this is 1.
	/// </summary>
	public static int FIRST_LEVEL_NUMBER = 1;
	/// <summary>
	/// Null until the first InitSPAdventureDic call. That null check is the only marker of whether
	/// the table has been built, so setting this field back to null makes the next getter rebuild
	/// all hundred levels and query the bonus unlocker again.
	/// </summary>
	public static Dictionary<int, Level> spAdventureLevelsDic;
	/// <summary>
	/// Snapshot of the dictionary's values, replaced by a new list on each GetSPAdventureLevelsList
	/// call. Adding to or removing from a returned list leaves the dictionary unchanged.
	/// </summary>
	public static List<Level> spAdventureLevelsList;

	/// <summary>
	/// Returns the cached dictionary instance itself, not a copy, after making sure it is built.
	/// Anything a caller adds or removes through it is seen by every later lookup in this class,
	/// including the number-based getters below.
	/// </summary>
	public static Dictionary<int, Level> GetSPAdventureLevelsDiv ()
	{
		InitSPAdventureDic ();
		return spAdventureLevelsDic;
	}

	/// <summary>
	/// Unlike the dictionary getter, this rebuilds the list on every call, so two calls return
	/// different list objects holding the same entries.
	/// </summary>
	public static List<Level> GetSPAdventureLevelsList ()
	{
		InitSPAdventureList ();
		return spAdventureLevelsList;
	}

	/// <summary>
	/// Asks the BonusEffectsUnlockment held by Connector.Instance() which bonus kinds are unlocked
	/// at the given progress value. It strips out each kind named in exceptionTypes and wraps every
	/// remaining kind in a new Level.Bonu built with 1 and false. InitSPAdventureDic passes each
	/// level's own number as progress, so the bonus set follows the unlock state at that level.
	/// With no exceptions the whole unlocked list is used. If the unlocker returns an empty list,
	/// the result is an empty list, which the caller still adds.
	/// </summary>
	static List<Level.Bonu> GetBonusEffectsUnlocked (int progress, params Level.Bonu.BonusKind[] exceptionTypes)
	{
		// Fetched again on each call, so one table build reaches Connector.Instance() 93 times:
		// every entry except level 1 and the six that add a single explicit Level.Bonu. The first
		// getter of this class therefore depends on the connector already returning a usable
		// object.
		BonusEffectsUnlockment unlockment =  Connector.Instance ().BonusEffectsUnlockment;
		// The removals below act on this returned list directly; no copy is made here.
		List<Level.Bonu.BonusKind> types = unlockment.GetBonusEffectsUnlocked (progress);
		List<Level.Bonu> bonuses = new List<Level.Bonu> ();
		// List.Remove drops only the first matching element, so a kind listed twice by the
		// unlocker would keep one copy after its exception. A kind named twice in exceptionTypes
		// is harmless, because the Contains check skips the second pass.
		foreach (var t in exceptionTypes) {
			if (types.Contains (t))
				types.Remove (t);
		}
		// Result order follows the unlocker's list after removal, and each remaining kind yields
		// exactly one Level.Bonu.
		foreach (var item in types) {
			bonuses.Add (new Level.Bonu (1, item, false));
		}
		return bonuses;
	}

	/// <summary>
	/// Builds the whole adventure table once. Every block follows the same order: create the level
	/// numbered Count + FIRST_LEVEL_NUMBER, add bonuses, add constraints, then insert it under
	/// level.LevelNumber. The number is read from Count before the Add, so the bonus lookup inside
	/// a block sees the same number as the level it builds. Inserting a block anywhere renumbers
	/// every block after it and changes which bonuses they receive. Dictionary.Add throws
	/// ArgumentException if two entries ever report the same LevelNumber.
	/// </summary>
	static void InitSPAdventureDic ()
	{
		// Early return keeps the build to a single run. Every public method relies on this guard,
		// so repeated calls cost only the null check.
		if (spAdventureLevelsDic != null)
			return;
		// The field is assigned before any level is added, so the guard already treats the table
		// as built while it is still being filled. An exception partway through, for example from
		// the bonus unlocker, leaves a partial table that later calls do not rebuild.
		spAdventureLevelsDic = new Dictionary<int, Level> ();
		 
		Level level;

		// Level 1: Count is 0, so its number is 0 + 1 = 1. It is the only entry with no bonus at
		// all. Every normal entry passes three strictly rising values after the mode, here 1000 <
		// 1500 < 2000. The argument after them, 0 here, equals (level - 1) / 20 in integer
		// division across the whole table, bosses included.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 1000, 1500, 2000, 0, 10, -2);
		// The bool on a Constraint is true only on the first entry that uses BAD_MOVE (level 5),
		// POINT_DECREASE_TIME (10), ANTI_PARK (11), DIFFICULTY (31) and BOMB_CAR (51). This TIME
		// constraint, like every other TIME constraint, passes false.
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.TIME, false));
		// Keyed by level.LevelNumber rather than the computed number, so the key is whatever
		// CreateNormalLevel stored. The next block's Count + FIRST_LEVEL_NUMBER advances only
		// because this Add grows Count from 0 to 1.
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 2: Count is 1 after level 1 was added, so 1 + 1 = 2. Levels 1 to 5 end with -2 as
		// their last argument, the only negative value ever passed in that position.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2500, 3000, 4000, 0, 5, -2);
		// The progress here is recomputed from Count, which has not changed since the line above,
		// so it is 2, matching level.LevelNumber. This is the first call into the unlocker during
		// the build.
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.TIME, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 3, Count 2 before its Add. Levels 2, 3 and 4 each carry only one TIME constraint
		// beside their unlocked bonuses; other constraint kinds join from level 5 on.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2000, 3000, 4000, 0, 3, -2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 4: its bonus set is whatever the unlocker returns for progress 4, with nothing
		// excluded. Its TIME of 50 is the highest among levels 1 to 4.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3000, 4000, 5000, 0, 5, -2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 5 is the first to carry a BAD_MOVE constraint, and its true flag marks that first
		// use. BAD_MOVE then appears with false in most later entries, with values from 1 up to 50
		// (level 38).
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 6000, 8000, 0, 3, -2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.BAD_MOVE, true));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 6, Count 5. From here on the last argument is never negative again. Among normal
		// entries it ranges from 1 (levels 6 to 9, 14 and 48) up to 12 (level 92).
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 5000, 7000, 12000, 0, 3, 1);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (70, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 7, Count 6: its first rising value, 2500, is below level 6's 5000, so these values
		// do not grow level by level. Its BAD_MOVE of 1 is the smallest value any BAD_MOVE
		// constraint uses.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2500, 5000, 8000, 0, 3, 1);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 8, Count 7: its TIME of 120 is the longest so far. The same 120 recurs at levels
		// 16, 27, 47 and 57, and only level 100 goes higher, with 150.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 10000, 20000, 30000, 0, 5, 1);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (120, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 9, Count 8: the last entry before the first boss. Like levels 5 to 8, it has one
		// TIME and one BAD_MOVE constraint.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 6000, 11000, 15000, 0, 3, 1);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (45, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 10, Count 9: the first CreateBossLevel entry, which takes one value where normal
		// entries take three rising ones. Every tenth entry (10, 20 … 100) is built this way, and
		// only these boss entries add a POINT_DECREASE_TIME constraint. Here it is that kind's
		// first use, hence true.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 20000, 0, 5, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		// POINT_DECREASE_TIME values across the ten bosses run 50, 70, 80, 85, 85, 85, 90, 125,
		// 150, 175, never falling from one boss to the next.
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, true));
		level.Add (new Level.Constraint (100, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 11, Count 10: the first ANTI_PARK constraint, flagged true for that reason. Later
		// ANTI_PARK values run from 1 up to 23 (levels 81, 91 and 98).
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3000, 6000, 10000, 0, 5, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (9, Level.Constraint.ConstraintKind.ANTI_PARK, true));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 12: its TIME of 14 is the shortest up to here, paired with a BAD_MOVE of 1.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3000, 4500, 6000, 0, 10, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (14, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 13, Count 12: the first entry to combine TIME, BAD_MOVE and ANTI_PARK. Most normal
		// entries from 13 to 29 share this three-constraint shape.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3500, 8000, 15000, 0, 7, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (9, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 14 drops its last argument back to 1, after levels 10 to 13 used 2.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 11000, 16000, 0, 5, 1);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 15, Count 14: its bonus set is the unlocker's answer for progress 15 with nothing
		// removed. The same holds for every entry from level 2 to 26.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 5000, 13000, 19000, 0, 7, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 16: its rising values, 20000 < 35000 < 60000, are the largest among the first
		// twenty levels, and its TIME returns to 120.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 20000, 35000, 60000, 0, 12, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (120, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 17, Count 16: an ANTI_PARK of 1 sits between neighbours using 7. The values of
		// this kind do not follow the level order.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 7000, 10500, 0, 7, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 5500, 12500, 22000, 0, 5, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (45, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 19: after this Add, Count is 19, so the CreateBossLevel call below receives number
		// 20.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 11000, 18000, 0, 5, 2);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 20, Count 19: the second boss. Its argument after the single value is still 0
		// because (20 - 1) / 20 = 0.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 30000, 0, 10, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (70, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (100, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (9, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 21 is the first normal entry whose argument after the rising values is 1, since
		// (21 - 1) / 20 = 1. This value steps up by one at levels 21, 41, 61 and 81.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3000, 6000, 10000, 1, 5, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 22: its TIME of 13 is the shortest so far, and it has no BAD_MOVE constraint. Its
		// fifth argument, 12, matches level 16's.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3500, 7000, 10000, 1, 12, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (13, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 23, Count 22: its third rising value, 16500, is shared with level 24, although
		// their first two values differ.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 5000, 10000, 16500, 1, 10, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 24, Count 23: the last argument becomes 4 and stays 4 through level 29.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 7000, 16500, 1, 10, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 25 has no TIME constraint. It is one of six entries without one; the others are
		// 36, 38, 44, 79 and 86.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 12000, 20000, 30000, 1, 7, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 26, Count 25: the last entry built before any exception list is used. From level
		// 27 on, some entries remove kinds from the unlocked set.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 8500, 15000, 20000, 1, 7, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 27 is the first to pass an exception: ANTI_PARK_DECREASE is removed, so it is left
		// out here even if the unlocker reports it at progress 27. Its ANTI_PARK of 14 is the
		// highest so far, and its third rising value, 65000, stays the largest in the table.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 25000, 40000, 65000, 1, 15, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (120, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (14, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 28 calls the unlocker with no exceptions, so any ANTI_PARK_DECREASE reported for
		// progress 28 is kept, even though level 27 removed it.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 7000, 13000, 19000, 1, 10, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (80, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 29: after this Add, Count is 29, so the boss below receives number 30.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 10000, 12000, 1, 5, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 30, Count 29: the third boss. Its argument after the single value is 1, because 29
		// / 20 = 1.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 40000, 1, 15, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (80, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (100, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 31 adds the first DIFFICULTY constraint, flagged true. Later DIFFICULTY values
		// range from 2 up to 40 (levels 80 and 90).
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 8000, 12500, 1, 5, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, true));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 32 removes EXTRA_TIME and has a TIME of 12, the shortest so far. Levels 42, 52,
		// 62, 72, 82 and 92 repeat this pairing, with TIME values of 11, 10, 9, 8, 8 and 8.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2000, 3000, 3500, 1, 12, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (12, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 33: DIFFICULTY 10 again, now flagged false, as is every DIFFICULTY constraint
		// after level 31.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 7000, 15000, 18500, 1, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 34 removes ANTI_PARK_DECREASE although its own ANTI_PARK is only 1. Each exception
		// list is written per entry; nothing here derives it from the constraints.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 7500, 15000, 1, 7, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 35, Count 34: DIFFICULTY 20, double the value levels 31 and 33 used.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 10000, 18000, 22500, 1, 7, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 36 has no TIME constraint; its only constraints are BAD_MOVE 3 and ANTI_PARK 3.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 14000, 30000, 35000, 1, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 37 uses 1 for both BAD_MOVE and ANTI_PARK, the smallest value either kind takes.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 8500, 15000, 18000, 1, 7, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (45, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 38 has no TIME constraint, has the table's largest BAD_MOVE, 50, and removes
		// ANTI_PARK_DECREASE while its ANTI_PARK is 14.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 30000, 40000, 45000, 1, 12, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (14, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (25, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 39: after this Add, Count is 39, so the boss below becomes 40, and (40 - 1) / 20 =
		// 1 keeps its argument at 1.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 5000, 9000, 17500, 1, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (4, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 40, Count 39: the first boss to pass an exception list. Its single value, 22000,
		// is below level 30's 40000; boss values run 20000, 30000, 40000, 22000, 27000, 30000,
		// 30000, 15000, 25000, 90000.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 22000, 1, 12, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (85, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (14, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 41: (41 - 1) / 20 = 2, so the argument after the rising values steps to 2 here.
		// Level 51 repeats its values 7000 < 11000 < 14000.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 7000, 11000, 14000, 2, 5, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 42 uses 2200 < 3100 < 3500, the same rising values as levels 52, 62 and 72. Each
		// of these removes EXTRA_TIME and has a TIME between 8 and 11.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2200, 3100, 3500, 2, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (11, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 43 uses the same rising values as level 53, 12000 < 16500 < 20000, with DIFFICULTY
		// 20 in both.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 12000, 16500, 20000, 2, 10, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 44 has no TIME constraint. It removes ANTI_PARK_DECREASE while raising ANTI_PARK
		// to 18, the highest so far.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 18000, 28000, 35000, 2, 7, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (18, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 45 has no DIFFICULTY constraint, so after level 31 that kind is still optional per
		// entry.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 12000, 15000, 18000, 2, 7, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (45, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 10000, 18000, 22500, 2, 7, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (25, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 47 passes two exception kinds. The params array receives them as written, and each
		// is removed on its own, so their order does not change the result.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 35000, 40000, 50000, 2, 7, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (120, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (18, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 48: DIFFICULTY 2, the lowest value used. Every entry with DIFFICULTY 2 (48, 58,
		// 67, 77, 87, 97) also removes EXTRA_TIME.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 6000, 7000, 2, 7, 1);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 49 repeats level 39's rising values, 5000 < 9000 < 17500.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 5000, 9000, 17500, 2, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 50, Count 49: (50 - 1) / 20 = 2. Its POINT_DECREASE_TIME of 85 matches levels 40
		// and 60.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 27000, 2, 12, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (85, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (4, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (18, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (25, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 51 introduces BOMB_CAR, the only constraint kind built from an int array instead
		// of a single int.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 7000, 11000, 14000, 2, 5, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		// This first BOMB_CAR is flagged true. Every BOMB_CAR array in the table holds three
		// values, and in each one the middle value is the largest.
		level.Add (new Level.Constraint (new int[]{ 5,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, true));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 52 removes both ANTI_PARK_DECREASE and EXTRA_TIME. Its TIME of 10 continues the
		// shrinking series for levels ending in 2.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2200, 3100, 3500, 2, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 12000, 16500, 20000, 2, 10, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 54 repeats level 37's rising values, 8500 < 15000 < 18000, with BAD_MOVE and
		// ANTI_PARK both 1.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 8500, 15000, 18000, 2, 7, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 55 is the first normal entry after 51 to carry BOMB_CAR, here {4, 20, 5},
		// alongside DIFFICULTY 30.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 20000, 30000, 40000, 2, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 4,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 56: its fifth argument is 0, one of only two normal entries with 0 there (the
		// other is level 74). It removes both ANTI_PARK_DECREASE and EXTRA_TIME.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 7000, 11000, 14000, 2, 0, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (18, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 35000, 45000, 50000, 2, 15, 5);
		// Level 57 skips the unlocker and adds one Level.Bonu built with 0 and
		// EXTRA_COUNTER_BAD_MOVES through the two-argument constructor. Six entries are set up
		// this way (57, 63, 66, 76, 84, 94), and their bonus set does not depend on what
		// BonusEffectsUnlockment reports.
		level.Add (new Level.Bonu (0,Level.Bonu.BonusKind.EXTRA_COUNTER_BAD_MOVES));
		level.Add (new Level.Constraint (120, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (18, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 58: DIFFICULTY 2 with EXTRA_TIME removed, matching the pairing seen at level 48.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4000, 6000, 7000, 2, 7, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (18, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 59 carries BOMB_CAR {1, 20, 4} but no ANTI_PARK constraint.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 8000, 10000, 12000, 2, 7, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (25, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (4, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (15, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 1,20,4 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 60, Count 59: the first boss with a BOMB_CAR constraint, {10, 35, 4}. Every boss
		// after it also has one.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 30000, 2, 12, 9);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (85, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (4, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (18, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 10,35,4 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 61: (61 - 1) / 20 = 3, so the argument after the rising values steps to 3. Its
		// ANTI_PARK of 22 is the highest so far.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 12000, 14000, 16000, 3, 5, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (22, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 62: TIME 9, again with EXTRA_TIME and ANTI_PARK_DECREASE removed.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2200, 3100, 3500, 3, 10, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (9, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 63: its fifth argument, 50, is the largest in that position; every other normal
		// entry uses 15 or less.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 30000, 37000, 40000, 3, 50, 3);
		// An explicit Level.Bonu of kind EXTRA_POINTS replaces the unlocked set for this entry.
		level.Add (new Level.Bonu (0,Level.Bonu.BonusKind.EXTRA_POINTS));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (22, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 64 removes EXTRA_COUNTER_CAR_BOMBS while carrying BOMB_CAR {1, 70, 5}. Level 93
		// removes the same kind but has no BOMB_CAR constraint.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 9000, 12500, 14000, 3, 10, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_COUNTER_CAR_BOMBS));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 1,70,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 30000, 35000, 38000, 3, 10, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (23, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 66 adds EXTRA_COUNTER_CAR_BOMBS explicitly instead, next to BOMB_CAR {5, 70, 5}.
		// Level 94 uses the same pairing.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 20000, 25000, 28000, 3, 7, 8);
		level.Add (new Level.Bonu (0,Level.Bonu.BonusKind.EXTRA_COUNTER_CAR_BOMBS));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,70,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 67 names EXTRA_TIME before ANTI_PARK_DECREASE, the reverse of level 52. Each kind
		// is removed separately, so the result is the same.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4500, 6000, 7000, 3, 7, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (16, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 14000, 18000, 20000, 3, 7, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (15, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 11000, 13500, 16000, 3, 7, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 70, Count 69: (70 - 1) / 20 = 3. It has POINT_DECREASE_TIME 90 and DIFFICULTY 35.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 30000, 3, 12, 10);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (90, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (22, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (35, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,35,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 15000, 16500, 18000, 3, 7, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (22, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 72: TIME 8, the shortest in the table, shared with levels 82 and 92.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 2200, 3100, 3500, 3, 10, 10);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 73 removes EXTRA_TIME even though its TIME is 80, so this exception is not tied to
		// short TIME values.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 22000, 26000, 30000, 3, 10, 4);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (80, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (15, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 74: its fifth argument is 0, and its BOMB_CAR middle value, 100, is the largest
		// used.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 16000, 17500, 19000, 3, 0, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 10,100,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 20000, 25000, 28000, 3, 10, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (25, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 76 adds a lone Level.Bonu of kind ATIVE_ROAD, a kind not named anywhere else in
		// the table.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 14000, 16500, 18000, 3, 10, 7);
		level.Add (new Level.Bonu (0,Level.Bonu.BonusKind.ATIVE_ROAD));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (22, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (15, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 77 repeats level 67's rising values, 4500 < 6000 < 7000, and its two exceptions.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4500, 6000, 7000, 3, 7, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (16, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 16000, 18000, 20000, 3, 7, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (12, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 79 has no TIME constraint, and it keeps the full unlocked set despite an ANTI_PARK
		// of 22.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 23000, 28000, 30000, 3, 7, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (22, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 80, Count 79: its single value, 15000, is the smallest of any boss, with
		// POINT_DECREASE_TIME 125 and DIFFICULTY 40.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 15000, 3, 12, 11);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (125, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (22, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,35,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 81: (81 - 1) / 20 = 4, the last step of that argument. Its ANTI_PARK of 23 is the
		// table's largest.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 16000, 18000, 22000, 4, 7, 9);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (35, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (23, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 82: TIME 8, with rising values 3000 < 3400 < 3700 instead of the 2200/3100/3500
		// used by levels 42 to 72.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3000, 3400, 3700, 4, 10, 11);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 83 pairs BAD_MOVE 20 with TIME 45 and removes both ANTI_PARK_DECREASE and
		// EXTRA_TIME.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 16000, 18000, 22000, 4, 7, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (45, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 84 adds GARAGE_DIFFICULTY_DECREASE explicitly; level 100 is the only entry that
		// removes that kind from its unlocked set.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 16000, 18000, 20000, 4, 15, 6);
		level.Add (new Level.Bonu (0,Level.Bonu.BonusKind.GARAGE_DIFFICULTY_DECREASE));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (4, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 35000, 40000, 45000, 4, 10, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (60, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (25, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 86 has neither TIME nor BAD_MOVE, only ANTI_PARK 1 and DIFFICULTY 7.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 23000, 28000, 30000, 4, 10, 3);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 87: DIFFICULTY 2 with EXTRA_TIME removed, continuing the pairing from level 48.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4500, 6000, 7000, 4, 7, 5);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (14, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 18000, 23000, 25000, 4, 7, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (3, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (12, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 89 repeats level 47's rising values, 35000 < 40000 < 50000, and its BAD_MOVE of
		// 40.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 35000, 40000, 50000, 4, 7, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (90, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 90, Count 89: (90 - 1) / 20 = 4. It has POINT_DECREASE_TIME 150 and DIFFICULTY 40.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 25000, 4, 12, 12);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (150, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (50, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (40, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 3,35,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 91 shares ANTI_PARK 23 and BOMB_CAR {5, 20, 5} with levels 81 and 98.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 20000, 25000, 30000, 4, 7, 9);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (35, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (23, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 92: TIME 8, with the largest rising values of the entries ending in 2, 3800 < 4200
		// < 4500.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 3800, 4200, 4500, 4, 10, 12);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME));
		level.Add (new Level.Constraint (8, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (5, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 93 removes EXTRA_COUNTER_CAR_BOMBS with no BOMB_CAR constraint of its own.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 18000, 22000, 25000, 4, 7, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_COUNTER_CAR_BOMBS));
		level.Add (new Level.Constraint (60,Level.Constraint.ConstraintKind.TIME,false));
		level.Add (new Level.Constraint (2,Level.Constraint.ConstraintKind.BAD_MOVE,false));
		level.Add (new Level.Constraint (1,Level.Constraint.ConstraintKind.ANTI_PARK,false));
		level.Add (new Level.Constraint (10,Level.Constraint.ConstraintKind.DIFFICULTY,false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 94 adds EXTRA_COUNTER_CAR_BOMBS explicitly, beside BOMB_CAR {1, 70, 5}.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 35000, 43000, 50000, 4, 10, 8);
		level.Add (new Level.Bonu (0,Level.Bonu.BonusKind.EXTRA_COUNTER_CAR_BOMBS));
		level.Add (new Level.Constraint (60,Level.Constraint.ConstraintKind.TIME,false));
		level.Add (new Level.Constraint (2,Level.Constraint.ConstraintKind.BAD_MOVE,false));
		level.Add (new Level.Constraint (20,Level.Constraint.ConstraintKind.DIFFICULTY,false));
		level.Add (new Level.Constraint (new int[]{ 1,70,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 95: its first rising value, 45000, is the largest first value of any normal entry.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 45000, 55000, 60000, 4, 10, 8);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (70,Level.Constraint.ConstraintKind.TIME,false));
		level.Add (new Level.Constraint (1,Level.Constraint.ConstraintKind.BAD_MOVE,false));
		level.Add (new Level.Constraint (3,Level.Constraint.ConstraintKind.ANTI_PARK,false));
		level.Add (new Level.Constraint (30, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 15000, 18000, 21000, 4, 10, 6);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (40,Level.Constraint.ConstraintKind.TIME,false));
		level.Add (new Level.Constraint (1,Level.Constraint.ConstraintKind.BAD_MOVE,false));
		level.Add (new Level.Constraint (1,Level.Constraint.ConstraintKind.ANTI_PARK,false));
		level.Add (new Level.Constraint (10, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 97 is the last DIFFICULTY 2 entry and, like the others, removes EXTRA_TIME.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 4500, 6000, 7000, 4, 7, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.EXTRA_TIME,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (12,Level.Constraint.ConstraintKind.TIME,false));
		level.Add (new Level.Constraint (1,Level.Constraint.ConstraintKind.BAD_MOVE,false));
		level.Add (new Level.Constraint (1,Level.Constraint.ConstraintKind.ANTI_PARK,false));
		level.Add (new Level.Constraint (2, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 98 is the last entry with ANTI_PARK 23 and ANTI_PARK_DECREASE removed.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 22000, 28000, 32000, 4, 7, 9);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE));
		level.Add (new Level.Constraint (40,Level.Constraint.ConstraintKind.TIME,false));
		level.Add (new Level.Constraint (1,Level.Constraint.ConstraintKind.BAD_MOVE,false));
		level.Add (new Level.Constraint (23,Level.Constraint.ConstraintKind.ANTI_PARK,false));
		level.Add (new Level.Constraint (7, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 5,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 99: after this Add, Count is 99, so the final boss below receives number 100.
		level = Level.CreateNormalLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 21000, 23000, 30000, 4, 7, 7);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER));
		level.Add (new Level.Constraint (50,Level.Constraint.ConstraintKind.TIME,false));
		level.Add (new Level.Constraint (2,Level.Constraint.ConstraintKind.BAD_MOVE,false));
		level.Add (new Level.Constraint (5,Level.Constraint.ConstraintKind.ANTI_PARK,false));
		level.Add (new Level.Constraint (12, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);

		// Level 100, Count 99: the last entry and tenth boss, and the only entry to exclude three
		// kinds. It has the largest boss value, 90000, and the longest TIME, 150. After its Add,
		// Count is 100, the upper clamp GetNextSPAdventureLevel uses.
		level = Level.CreateBossLevel (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER, GameMode.SP_ADVENTURE, 90000, 4, 12, 1);
		level.Add (GetBonusEffectsUnlocked (spAdventureLevelsDic.Count + LevelsDataAccess.FIRST_LEVEL_NUMBER,Level.Bonu.BonusKind.ANTI_PARK_DECREASE,Level.Bonu.BonusKind.EXTRA_TIME,Level.Bonu.BonusKind.GARAGE_DIFFICULTY_DECREASE));
		level.Add (new Level.Constraint (175, Level.Constraint.ConstraintKind.POINT_DECREASE_TIME, false));
		level.Add (new Level.Constraint (150, Level.Constraint.ConstraintKind.TIME, false));
		level.Add (new Level.Constraint (1, Level.Constraint.ConstraintKind.BAD_MOVE, false));
		level.Add (new Level.Constraint (6, Level.Constraint.ConstraintKind.ANTI_PARK, false));
		level.Add (new Level.Constraint (20, Level.Constraint.ConstraintKind.DIFFICULTY, false));
		level.Add (new Level.Constraint (new int[]{ 1,20,5 }, Level.Constraint.ConstraintKind.BOMB_CAR, false));
		spAdventureLevelsDic.Add (level.LevelNumber, level);
	}

	/// <summary>
	/// Runs the dictionary build first, so Values is never read from a null field. It then replaces
	/// the static list with a new one. Entries a caller added through GetSPAdventureLevelsDiv are
	/// included, because Values reflects the dictionary's current contents.
	/// </summary>
	static void InitSPAdventureList ()
	{
		InitSPAdventureDic ();
		spAdventureLevelsList = new List<Level> ();
		spAdventureLevelsList.AddRange (spAdventureLevelsDic.Values);
	}

	/// <summary>
	/// Returns the entry after levelNumber, clamped to the range 0 to Count. With the 100-entry
	/// table, 5 gives min(100, max(0, 6)) = 6, and 100 gives min(100, 101) = 100, so asking past
	/// the last level returns level 100 again. Both -5 and -1 give 0, which is not a key while
	/// FIRST_LEVEL_NUMBER is 1, so the indexer throws KeyNotFoundException.
	/// </summary>
	public static Level GetNextSPAdventureLevel (int levelNumber)
	{
		InitSPAdventureDic ();
		// The parameter is overwritten with the clamped key. Count equals the last key only while
		// numbering starts at 1 and no callers have added or removed dictionary entries.
		levelNumber = Math.Min (spAdventureLevelsDic.Count, Math.Max (0, levelNumber + 1));
		return spAdventureLevelsDic [levelNumber];
	}

	/// <summary>
	/// Looks up key FIRST_LEVEL_NUMBER, which the first block received because numbering starts
	/// from Count 0 plus the same offset.
	/// </summary>
	public static Level GetSPAdventureFirstLevel ()
	{
		InitSPAdventureDic ();
		return spAdventureLevelsDic [FIRST_LEVEL_NUMBER];
	}

	/// <summary>
	/// Direct lookup with no clamping. Any number outside the stored keys, such as 0 or 101, makes
	/// the Dictionary indexer throw KeyNotFoundException instead of returning null.
	/// </summary>
	public static Level GetSPAdventureLevel (int levelNumber)
	{
		InitSPAdventureDic ();
		return spAdventureLevelsDic [levelNumber];
	}
}
