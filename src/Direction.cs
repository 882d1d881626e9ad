/// <summary>
/// UP through LEFT run clockwise as 1–4; NONE, ANY and the diagonals follow.
/// </summary>
public enum Direction {

	NONE = 0,
	UP = 1,
	RIGHT = 2,
	DOWN = 3,
	LEFT = 4,
	ANY = 5,

	UP_RIGHT = 6,
	DOWN_RIGHT = 7,
	UP_LEFT = 8,
	DOWN_LEFT = 9
}
