using UnityEngine;

/// <summary>
/// At start, sets the sorting layer on every active Renderer found by GetComponentsInChildren,
/// which includes this object's own renderer.
/// </summary>
public class SortingLayerChilds : MonoBehaviour {

	public LayerString sortingLayerName;
	
	void Start() {
		SetLayerNameOfChilds<Renderer>();
	}
	
	private void SetLayerNameOfChilds<T>() where T : Renderer {
		T[] ts = gameObject.GetComponentsInChildren<T>();
	
		foreach (T renderer in ts) {
			renderer.sortingLayerName = sortingLayerName.ToString();
		}
	}
}
