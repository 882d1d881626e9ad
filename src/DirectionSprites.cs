/*
 * Maps a direction to several sprites, and can return one of them at random.
 */
using System.Collections.Generic;

[System.Serializable]
public class DirectionSprites
{
	public Direction direction;
	public List<UnityEngine.Sprite> sprites;
	
	public static DirectionSprites GetDirectionSpriteByDirection(Direction direction, IEnumerable<DirectionSprites> sprites) {
		return IEnumerableSearch.GetObjectByFieldValue<DirectionSprites>(direction, sprites, "direction");
	}
	
	public static UnityEngine.Sprite GetRandomSpriteByDirection(Direction direction, IEnumerable<DirectionSprites> sprites) {
		DirectionSprites ds = GetDirectionSpriteByDirection(direction, sprites);
		int count = ds.sprites.Count;
		// The integer Random.Range excludes its maximum, so three sprites give an index of 0, 1 or
		// 2. An empty list gives 0, and indexing it then throws.
		int index = UnityEngine.Random.Range(0, count);
		return ds.sprites[index];
	}
}
