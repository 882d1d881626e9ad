/*
 * Pairs a boolean with a layer name, and looks up the list entry whose boolean field equals the
 * given flag.
 */
using System.Collections.Generic;

[System.Serializable]
public class BoolLayerString {
	public bool boolean;
	public LayerString layerString;
	
	public static BoolLayerString GetBoolLayerStringByBoolean(bool boolean, IEnumerable<BoolLayerString> layersStrings)
	{
		return IEnumerableSearch.GetObjectByFieldValue<BoolLayerString>(boolean, layersStrings, "boolean");
	}
}
