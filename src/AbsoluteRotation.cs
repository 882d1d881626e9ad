/*
 * Sets the object's world z rotation to the z field at start, and again every frame while update
 * is true, keeping its x and y angles.
 */
using UnityEngine;

public class AbsoluteRotation : MonoBehaviour {
	public float z;
	public bool update;
	
	public float Angle{
		set{
			Vector3 euler = transform.rotation.eulerAngles;
			euler.z = value;
			transform.rotation = Quaternion.Euler(euler);
		}
	}
	
	// Use this for initialization
	void Start () {
		Angle = z;
	}
	
	void Update(){
		if(update){
			Start();
		}
	}
}
