using UnityEngine;

/// <summary>
/// Rewrites the global Time.timeScale every frame, overriding any other setter.
/// </summary>
public class TimeScaleControl : MonoBehaviour {

	public float timeScale;
	
	void Update () {
		Time.timeScale = timeScale;
	}
}
