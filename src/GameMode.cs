/// <summary>
/// Three game modes with explicit numeric values 0, 1 and 2.
/// </summary>
public enum GameMode {
	
	SP_CLASSIC = 0,
	SP_ADVENTURE = 1,
	MP_CLASSIC = 2
	
}
