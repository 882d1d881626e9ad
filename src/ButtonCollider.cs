/*
 * Forwards mouse up, enter and exit events from this collider to the linked Button.
 */
using UnityEngine;

public class ButtonCollider : MonoBehaviour {
	public Button button;
	
	void OnMouseUp(){
		button.OnMouseUp();
	}
	
	void OnMouseEnter(){
		button.OnMouseEnter();
	}
	
	void OnMouseExit(){
		button.OnMouseExit();
	}
}
