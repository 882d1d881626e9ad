/*
 * Pairs a bonus kind with a sprite, and looks up a list entry whose bonuType field equals the
 * given value.
 */
using System.Collections.Generic;

[System.Serializable]
public class BonuTypeSprite {
	public Level.Bonu.BonusKind bonuType;
	public UnityEngine.Sprite sprite;

	public static BonuTypeSprite GetBonuTypeSpriteByBonuType(object searchBy, IEnumerable<BonuTypeSprite> enumearable) {
		return IEnumerableSearch.GetObjectByFieldValue<BonuTypeSprite>(searchBy, enumearable, "bonuType");
	}
}
