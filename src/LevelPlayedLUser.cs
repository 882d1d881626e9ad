/*
 * Holds a read-only record of one level's play history for the local user: id, mode, level number,
 * best score, pass flag, stars, and play and win counts. The second constructor copies every field
 * from a LevelPlayedSerializable. ToString joins most fields into one line ending in a newline.
 */
using UnityEngine;

public class LevelPlayedLUser {
	
	#region Attributes

	string id;
	int mode;
	int levelNumber;
	int maxScore;
	bool passed;
	int starsWinned;
	int timesPlayed;
	int timesWinned;
	
	#endregion

	public LevelPlayedLUser(string id, int mode, int level, int maxScore, bool passed, int starsWinned, int timesPlayed, int timesWinned) {
		this.id = id;
		this.mode = mode;
		this.levelNumber = level;
		this.maxScore = maxScore;
		this.passed = passed;
		this.starsWinned = starsWinned;
		this.timesPlayed = timesPlayed;
		this.timesWinned = timesWinned;
	}

	/// <summary>
	/// Maps levSer.level to levelNumber; every other field has the same name on both sides.
	/// </summary>
	public LevelPlayedLUser(LevelPlayedSerializable levSer) : this(levSer.id, levSer.mode, levSer.level, levSer.maxScore, levSer.passed, levSer.starsWinned, levSer.timesPlayed, levSer.timesWinned) {

	}

	#region Public Methods

	public string Id{
		get {
			return id;
		}
	}

	public int Mode{
		get {
			return mode;
		}
	}

	public int LevelNumber{
		get {
			return levelNumber;
		}
	}	

	public int MaxScore{
		get {
			return maxScore;
		}
	}

	public bool Passed{
		get {
			return passed;
		}
	}

	public int StarsWinned{
		get {
			return starsWinned;
		}
	}

	public int TimesPlayed{
		get {
			return timesPlayed;
		}
	}

	public int TimesWinned{
		get {
			return timesWinned;
		}
	}

	public override string ToString () {
		// StarsWinned is left out of this text.
		return "ID:" + Id + " Number:" + LevelNumber + " Type:" + Mode + " Score:" + MaxScore + " Passed:" + Passed + " Times Played:" + TimesPlayed+ " Times Winned:" + TimesWinned + "\n";
	}

	#endregion

}
