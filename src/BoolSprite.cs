/*
 * Pairs a boolean with a sprite, and looks up the entry whose boolean field equals the given flag.
 */
using System.Collections.Generic;

[System.Serializable]
public class BoolSprite {
	public bool boolean;
	public UnityEngine.Sprite sprite;
	
	public static BoolSprite GetBoolSpriteByBoolean(bool boolean, IEnumerable<BoolSprite> sprites)
	{
		return IEnumerableSearch.GetObjectByFieldValue<BoolSprite>(boolean, sprites, "boolean");
	}
}
