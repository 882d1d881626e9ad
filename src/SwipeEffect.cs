/*
 * While the screen is touched, moves the object to where a main-camera ray through the input
 * position hits a collider, shifted by -5 on z.
 */
using UnityEngine;

public class SwipeEffect : MonoBehaviour {

	private bool mouseIsDown;

	void Update () {
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		if(mouseIsDown) {
			RaycastHit hit;
			Ray ray = camera.ScreenPointToRay(InputController.GetScreenPosition());
			if (Physics.Raycast(ray, out hit, 1000)) {
				transform.position = hit.point + new Vector3(0,0, -5);
			}
		}
		// This is read after the move, so following starts on the second frame of a touch.
		mouseIsDown = InputController.IsTouch();
	}
	
	
	public void Enable() {
		gameObject.SetActive(true);
	}
	
	public void Disable() {
		gameObject.SetActive(false);
	}
}
