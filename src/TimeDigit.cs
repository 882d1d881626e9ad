/*
 * Shows a single character on the TextMesh found on this object in Awake.
 */
using UnityEngine;

public class TimeDigit : MonoBehaviour {
	private TextMesh text;
	
	public char Digit {
		set {
			text.text = value.ToString();
		}
	}

	// Use this for initialization
	void Awake () {
		text = (TextMesh) gameObject.GetComponent (typeof (TextMesh));
	}
}
