using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class BonuTypeInt{
	public Level.Bonu.j bonuType;
	public int integer;
	
	public static BonuTypeInt GetBonuTypeIntByBonuType(Level.Bonu.j searchBy, IEnumerable<BonuTypeInt> enumearable){
		// The "bonuType" literal must match the field name above.
		return IEnumerableSearch.GetObjectByFieldValue<BonuTypeInt>(searchBy, enumearable, "bonuType");
	}
}
