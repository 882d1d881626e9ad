/*
 * Serializable pairing of a bonus kind with an integer, found by kind through IEnumerableSearch
 * using the field name "bonuType".
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class BonuTypeInt{
	public Level.Bonu.BonusKind bonuType;
	public int integer;
	
	public static BonuTypeInt GetBonuTypeIntByBonuType(Level.Bonu.BonusKind searchBy, IEnumerable<BonuTypeInt> enumearable){
		return IEnumerableSearch.GetObjectByFieldValue<BonuTypeInt>(searchBy, enumearable, "bonuType");
	}
}
