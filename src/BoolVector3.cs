/*
 * Pairs a boolean with a vector, and looks up the entry whose boolean field equals the given flag.
 */
using System.Collections.Generic;

[System.Serializable]
public class BoolVector3
{
	public bool boolean;
	public UnityEngine.Vector3 vector3;
	
	public static BoolVector3 GetBoolVector3ByBoolean(bool boolean, IEnumerable<BoolVector3> vectors) {
		return IEnumerableSearch.GetObjectByFieldValue<BoolVector3>(boolean, vectors, "boolean");
	}
}
