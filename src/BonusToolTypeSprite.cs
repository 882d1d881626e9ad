/*
 * Pairs a bonus tool type with a sprite, and looks up a list entry by matching its bonuType field
 * against the given value.
 */
using System.Collections.Generic;

[System.Serializable]
public class BonusToolTypeSprite {
	public BonusTool.BonusToolType bonuType;
	public UnityEngine.Sprite sprite;
	
	public static BonusToolTypeSprite GetBonusToolSpriteByBonuToolType(object searchBy, IEnumerable<BonusToolTypeSprite> enumearable) {	
		return IEnumerableSearch.GetObjectByFieldValue<BonusToolTypeSprite>(searchBy, enumearable, "bonuType");
	}
}
