/*
 * Holds one level result in the form written to disk, with public fields that BinaryFormatter can
 * store. The explicit casts copy all eight fields to and from LevelPlayedLUser, which is how LUser
 * and LUserSerializable convert their level collections.
 */
using System;

[Serializable]
public class LevelPlayedSerializable {
	public string id;
	public int mode;
	/// <summary>
	/// Holds the LevelNumber value.
	/// </summary>
	public int level;
	public int maxScore;
	public bool passed;
	public int starsWinned;
	public int timesPlayed;
	public int timesWinned;


	public LevelPlayedSerializable() {
	}
	
	public LevelPlayedSerializable(LevelPlayedLUser levelPlayed) {
		this.id = levelPlayed.Id;
		this.mode =levelPlayed.Mode;
		this.level=levelPlayed.LevelNumber;
		this.maxScore=levelPlayed.MaxScore;
		this.passed=levelPlayed.Passed;
		this.starsWinned=levelPlayed.StarsWinned;
		this.timesPlayed = levelPlayed.TimesPlayed;
		this.timesWinned = levelPlayed.TimesWinned;
	}
	
	public static explicit operator LevelPlayedSerializable(LevelPlayedLUser levelPlayed) {
		LevelPlayedSerializable lps = new LevelPlayedSerializable(levelPlayed);
		return lps;
	}
	
	public static explicit operator LevelPlayedLUser(LevelPlayedSerializable levelPlayed) {
		LevelPlayedLUser lps = new LevelPlayedLUser(levelPlayed);
		return lps;
	}
}
