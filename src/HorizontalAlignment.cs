/*
 * At Start, lines this object's x up with the left or right screen edge by raycasting from the
 * Main Camera through that edge's bottom pixel. The object then moves inward by half its x scale
 * plus span. If the ray hits nothing, it stays put and a message is logged.
 */
using UnityEngine;

public class HorizontalAlignment: MonoBehaviour
{
	
	public bool left;
	
	public float span;
	
	void Start ()
	{
		Center();
	}
	
	void Center ()
	{
		Vector2 screenEdge = left ? new Vector2(0f, 0f) : new Vector2(Screen.width, 0f);
		float inward = left ? 1f : -1f;
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		RaycastHit raycastHit;
		Ray ray = camera.ScreenPointToRay(screenEdge);
		
		if (Physics.Raycast(ray, out raycastHit, 1000f))
		{
			Vector3 point = raycastHit.point;
			Vector3 position = base.transform.position;
			// A hit at x -5, scale x 2, left side and span 0.5 gives -5 + 1 + 0.5 = -3.5.
			position.x = point.x + base.transform.localScale.x / 2f * inward + span;
			base.transform.position = position;
		}else{
			Debug.Log("Not move");
		}
		
	}
}
