/*
 * Pairs a direction with a sprite, and looks up the list entry whose direction field equals the
 * given direction.
 */
using System.Collections.Generic;

[System.Serializable]
public class DirectionSprite
{
	public Direction direction;
	public UnityEngine.Sprite sprite;
	
	public static DirectionSprite GetDirectionSpriteByDirection(Direction direction, IEnumerable<DirectionSprite> sprites) {
		return IEnumerableSearch.GetObjectByFieldValue<DirectionSprite>(direction, sprites, "direction");
	}
}
