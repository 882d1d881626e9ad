/*
 * Marks adventure levels as won by reporting made-up LevelPlayed results to LUserLogic, then
 * reloads the current scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelsTestHelper : MonoBehaviour
{

	public void PassLevels()
	{
		// Aims ten levels past the reported adventure progress; for example, progress 4 gives id
		// 14, which is then won with three stars and no extra points.
		int theCurrentId = LUserLogic.GetProgressOnModeAdventure() + 10;

		Dictionary<int, BonusToolLUser> dic;

		PassLevelAndPrevious(LevelsDataAccess.GetSPAdventureLevel(theCurrentId), 3, 0, out dic);

		Application.LoadLevel(Application.loadedLevelName);
	}

	private void PassLevelAndPrevious(Level l, int starsWinned, int addPoints, out Dictionary<int, BonusToolLUser> dic)
	{
		PassPreviousLevels(l.LevelNumber);

		PassLevel(l, starsWinned, addPoints, out dic);
	}

	private void PassPreviousLevels(int levelNumver)
	{
		Dictionary<int, BonusToolLUser> dic = new Dictionary<int, BonusToolLUser> ();

		// Starts at 1 and stops before levelNumver, so every earlier level is won with three stars
		// plus ThreeStarPoints extra, giving twice its three-star score.
		for (int i = 1; i < levelNumver; i++) {

			Level l = LevelsDataAccess.GetSPAdventureLevel(i);

			// Each call replaces dic, so only the last report's bonus tools remain, and this
			// method then drops them.
			PassLevel(l, 3, l.ThreeStarPoints, out dic);
		}
	}

	private void PassLevel(Level l, int starsWinned, int addPoints, out Dictionary<int, BonusToolLUser> dic)
	{
		LevelPlayed lp = CreateLevelPlayedWin(l, starsWinned, addPoints);

		dic = new Dictionary<int, BonusToolLUser> ();

		LUserLogic.Instance().ReportLevelPlayed(lp, out dic);
	}

	private void NotPassLevel(Level l, int addPoints, out Dictionary<int, BonusToolLUser> dic)
	{
		int score = addPoints;

		LevelPlayed lp = new LevelPlayed(l, score, l.Constraints[0]);

		dic = new Dictionary<int, BonusToolLUser> ();
		
		LUserLogic.Instance().ReportLevelPlayed(lp, out dic);
	}

	private LevelPlayed CreateLevelPlayedWin(Level l, int starsWinned, int addPoints)
	{
		// Any star count above 2 scores ThreeStarPoints, and zero stars leaves only addPoints.
		int score = starsWinned == 0 ? 0 : 
						starsWinned == 1 ? l.OneStarPoints :
								starsWinned == 2 ? l.TwoStarPoints : l.ThreeStarPoints;

		int finalScore = score + addPoints;

		return new LevelPlayed(l, finalScore, starsWinned);
	}

	private LevelPlayed CreateLevelPlayedLose(Level l, int addPoints)
	{
		LevelPlayed lp = new LevelPlayed(l, addPoints, l.Constraints[0]);

		return lp;
	}
}
