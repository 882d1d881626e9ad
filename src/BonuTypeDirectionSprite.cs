/*
 * Serializable pairing of a bonus kind with direction sprites; the static lookup asks
 * IEnumerableSearch for the entry whose field named "bonuType" equals the given kind.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class BonuTypeDirectionSprite{
	public Level.Bonu.BonusKind bonuType;
	public List<DirectionSprite> sprites;
	
	public static BonuTypeDirectionSprite GetBonuTypeDirectionSpriteByBonuType(Level.Bonu.BonusKind searchBy, IEnumerable<BonuTypeDirectionSprite> enumearable){
		return IEnumerableSearch.GetObjectByFieldValue<BonuTypeDirectionSprite>(searchBy, enumearable, "bonuType");
	}
}
