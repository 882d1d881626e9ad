/*
 * Slides the object each frame toward a local end position at a fixed speed and, if flagged,
 * destroys it once within 0.1 units.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	public float speed = 20f;
	public Vector3 endPosition;
	public bool destroy;

	// Update is called once per frame
	void Update () {
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, endPosition, speed * Time.deltaTime);
		
		if(Vector3.Distance (transform.localPosition, endPosition) < 0.1f) {
			if(destroy){
				Destroy(gameObject);
			}
		}
	}
}
