/*
 * Each frame puts this object at the target's x, with y and z zero, plus the fixed offset myPos.
 */
using UnityEngine;

public class FollowObject: MonoBehaviour
{
	public Vector3 myPos;
	
	public Transform myPlay;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		base.transform.position = new Vector3(myPlay.position.x, 0f, 0f) + myPos;
	}
	
	void Reset ()
	{
	}
}
