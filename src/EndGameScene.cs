/*
 * Keeps the last played level's result in a static field and loads the EndGame scene
 * asynchronously; that scene's objects read it through ConfigureGamePlayed.
 */
using UnityEngine;

public class EndGameScene
{
	public interface GamePlayedConfigurable{
		 void Configure(LevelPlayed l);
	}

	public static LevelPlayed gamePlayed = CreateExampleOfGamePlayed();

	public static void Load(LevelPlayed gp){
		gamePlayed = gp;
		Application.LoadLevelAsync("EndGame");
	}

	public static void ConfigureGamePlayed(GamePlayedConfigurable c){
		c.Configure(gamePlayed);
	}

	/// <summary>
	/// The returned default is a loss on the first adventure level, one-star points minus 50
	/// floored at 0.
	/// </summary>
	public static LevelPlayed CreateExampleOfGamePlayed(){
		Level level = LevelsDataAccess.GetSPAdventureFirstLevel();
		LevelPlayed level3 = new LevelPlayed(level, level.TwoStarPoints, 2);
		level3 = new LevelPlayed(level, Mathf.Max(0,level.OneStarPoints-50), level.Constraints[0]);
		return level3;
	}
}
