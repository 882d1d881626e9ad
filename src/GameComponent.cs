/// <summary>
/// Hooks an implementer exposes for the start and end of a game.
/// </summary>
public interface GameComponent
{
	
	void OnGameStart();
	
	void OnGameEnd();

}
