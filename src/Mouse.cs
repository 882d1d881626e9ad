/*
 * Logs a message whenever its collider is clicked with the mouse.
 */
using UnityEngine;

public class Mouse : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
	}

    void OnMouseDown()
    {
        Debug.Log("Mouse Down");
    }
}
