/*
 * Stores the level to play statically, defaulting to the first adventure level, for Game scene
 * objects to read through ConfigureLevel.
 */
using UnityEngine;

public class GameScene
{
	public interface LevelConfigurable{
		 void Configure(Level l);
	}

	public static Level level = LevelsDataAccess.GetSPAdventureFirstLevel();

	public static void Load(Level l){
		Application.LoadLevelAsync("Game");
		level = l;
	}

	public static void ConfigureLevel(LevelConfigurable c){
		c.Configure(level);
	}
}
