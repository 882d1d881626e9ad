/*
 * Each frame, sets the attached GUIText's font size to screen width divided by factor.
 */
using UnityEngine;

public class AutoFontSize : MonoBehaviour {

	public float factor;
	
	private void Update () {
		GetComponent<GUIText> ().fontSize = (int) (Screen.width / factor);
	}
}
