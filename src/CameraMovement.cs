/*
 * Moves the camera horizontally within leftLimit and rightLimit. MoveTo jumps there at once, while
 * MoveTowardsTo sets a target that Update approaches at speed units per second.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	
	public float leftLimit;
	public float rightLimit = 20f;
	
	public float speed = 20f;
	
	public Vector3 endPosition;
	// Use this for initialization
	void Start () {
        endPosition = transform.position;
	}
	
	void Update () {
		GetComponent<Camera>().transform.position = Vector3.MoveTowards(GetComponent<Camera>().transform.position, endPosition, Time.deltaTime*speed);
	}
	
	public void MoveTo(float x)
	{
		float f = this.FinalX(x);
		
		transform.position = new Vector3(f, transform.position.y, transform.position.z);
		
		// The target is reset too, so Update does not pull the camera back toward an old target.
		endPosition = transform.position;
		
	}
	
	public void MoveTowardsTo(float x)
	{
		float f = this.FinalX(x);
		endPosition = new Vector3(f, GetComponent<Camera>().transform.position.y, GetComponent<Camera>().transform.position.z);
	}
	
	float FinalX(float x)
	{
		// Clamp: with limits 0 and 20, x = 25 gives 20 and x = -3 gives 0; if leftLimit exceeds
		// rightLimit, leftLimit wins.
		float right = Mathf.Min(rightLimit, x);
		float left = Mathf.Max(leftLimit, right);
		return left;
	}
}
