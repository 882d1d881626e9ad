/*
 * Spins the object around -Z at turnSpeed degrees per second while enable is true; Enable switches
 * it on or off.
 */
using UnityEngine;

public class RotateInfinite: MonoBehaviour
{
	public float turnSpeed;
	
	public bool enable = true;
	
	void Update ()
	{
		
		if (enable)
		{
			base.transform.Rotate(Vector3.back * turnSpeed * Time.deltaTime);
		}
		
	}
	
	public void Enable (bool enable)
	{
		this.enable = enable;
	}
}
