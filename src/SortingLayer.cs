using UnityEngine;

/// <summary>
/// Sets this object's renderer sorting layer from the configured layer name at start.
/// </summary>
public class SortingLayer : MonoBehaviour {
	
	public LayerString sortingLayerName;
	
	void Start() {
		gameObject.GetComponent<Renderer>().sortingLayerName = sortingLayerName.ToString();
	}
}
