/*
 * Records one play of a level, built either as a win with stars or as a loss with the constraint
 * that ended it.
 */
using UnityEngine;

public class LevelPlayed
{
	public Level level;
	public bool passed;
	public int starsWinned;
	public int points;
	public Level.Constraint loseReason;
	public bool firstTimeLevelPlayed;
	public bool firstTimeLevelWinned;
	public bool gameCompleted;
	public int relativeProgress;
	
	private LevelPlayed(Level level, bool passed, int starsWinned, int points, Level.Constraint loseReason, int relativeProgress){
		this.level = level;
		this.passed = passed;
		this.starsWinned = starsWinned;
		this.points = points;
		this.loseReason = loseReason;
		this.relativeProgress = relativeProgress;
	}
	
	public LevelPlayed(Level level, int points, int starsWinned) 
		: this(level, true, starsWinned, points, null, level.LevelNumber)
	{

	}
	
	/// <summary>
	/// A loss records the progress of the level before: losing level 5 stores relativeProgress 4,
	/// while winning it stores 5.
	/// </summary>
	public LevelPlayed(Level level, int points, Level.Constraint loseReason)
		: this(level, false, 0, points, loseReason, level.LevelNumber-1){
		
	}
}
