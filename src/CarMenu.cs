/*
 * Drives a wheeled body from touch input. A touch on the right half of the screen sets both wheel
 * joint motors to the forward speed, a touch on the left half sets them to the reverse speed, and
 * releasing sets both to zero. It also prints the body's current speed as an on-screen label.
 */
using UnityEngine;

public class CarMenu : MonoBehaviour {

	public GameObject rWhell;
	public GameObject fWhell;
	WheelJoint2D[] whells;

	public float speedFoward = 1000;
	public float speedBack = -1000;
	public int extraBrakeForce;
	public float torque;


	// Use this for initialization
	void Start () {
		// The joints are read from this same GameObject; at least two are needed, since indices 0
		// and 1 are addressed.
		whells = GetComponents<WheelJoint2D>();
	}
	
	// Update is called once per frame
	void Update () {
		ProcessUserInput();
	}

	void ProcessUserInput() {
		if (InputController.IsTouchDown()) {
			OnTouchDown ();
		}
		
		if (InputController.IsTouchUp()) {
			OnTouchUp ();
		}
	}

	void OnTouchDown(){
		float screenX = InputController.GetScreenPosition ().x;

		if (screenX > Screen.width/2f) {
			Debug.Log ("Foward");
			MoveFoward ();
		} else {
			Debug.Log ("Back");
			MoveBack ();
		}
	}

	void OnTouchUp(){
		Brake ();
	}

	void FixedUpdate (){

	}
	void OnGUI () {
		float speed = GetComponent<Rigidbody2D>().velocity.magnitude * 1;
		GUI.skin.label.fontSize = 30;
		GUI.Label (new Rect (20, 150, 200, 100), speed.ToString ());
	}

	void Brake() {
		Debug.Log ("breaking...");
		ChangeMotorSpeed (whells [0], 0);
		ChangeMotorSpeed (whells [1], 0);
	}

	void MoveFoward() {
		// Speeds are negated before reaching the motor, so the default forward 1000 becomes motor
		// speed -1000 and the default back -1000 becomes 1000.
		Move (speedFoward * -1);
	}

	void MoveBack() {
		Move (speedBack * -1);
	}

	void Move(float speed){
		ChangeMotorSpeed (whells [0], speed);
		ChangeMotorSpeed (whells [1], speed);
		Debug.Log ("Speed:" + speed);
	}

	void ChangeMotorSpeed(WheelJoint2D whell, float speed) {
		// JointMotor2D is a struct, so a copy is changed and assigned back; setting motorSpeed
		// through the property directly would not compile.
		JointMotor2D wm = whell.motor;
		wm.motorSpeed = speed;
		
		whell.motor = wm;
	}



}
