/*
 * Drives one queue element on the object named "Tube". It shows one of four direction materials
 * and moves to numbered slots. MoveToLeftOnTube sets a slot target, and Update then moves the
 * element each frame. When it arrives it tells the Tube that it reached the final position or
 * joined the queue. MoveToDownOnTube sends it down and destroys it after one second.
 */
using UnityEngine;

public class MiniElement : MonoBehaviour {
	public Material fowardDirection;
	public Material rightDirection;
	public Material backDirection;
	public Material leftDirection;
	
	public GameObject explosionPrefab;
	public GameObject colorizePrefab;

	enum MovingState {
		STOPPED,
		MOVING_TO_LEFT,
		MOVING_TO_DOWN
	};
   
    public float speed;   
   
    private Vector3 nextPosition;
	private MovingState movingState = MovingState.STOPPED;
	private Vector3 finalPosition;
	
	public GameObject tubeGO;
	private Tube tube;
	private bool stopAtLeastOneTime = false;
	private int directionNumber;
	public bool StopAtLeastOneTime {
		get {
			return stopAtLeastOneTime;
		}
	}

	public bool IsMoving {
		get {
			// Only the leftward slide counts as moving; an element going down reports false.
			return movingState == MovingState.MOVING_TO_LEFT;
		}
	}

	public Vector3 FinalPosition {
		set {
			finalPosition = value;
		}
	}

	public int DirectionNumber {
		get {
			return directionNumber;
		}

		// A value outside 1–4 is stored, but the material stays as it was.
		set {
			directionNumber = value;

			if (directionNumber == 1) {
				gameObject.GetComponent<Renderer>().material = fowardDirection;
			}

			if (directionNumber == 2) {
				gameObject.GetComponent<Renderer>().material = rightDirection;
			}

			if (directionNumber == 3) {
				gameObject.GetComponent<Renderer>().material = backDirection;
			}

			if (directionNumber == 4) {
				gameObject.GetComponent<Renderer>().material = leftDirection;
			}
		}
	}

	void Awake() {
		tubeGO = GameObject.Find ("Tube");
		tube = (Tube) tubeGO.GetComponent(typeof(Tube));
		// This default matches slot 0 of MoveToLeftOnTube: x = 1 + 0 * 0.3 = 1, y 1.5, z -2.
		finalPosition = new Vector3 (1, 1.5f, -2);
		stopAtLeastOneTime = false;
	}
	
	void Update() {		
		if (movingState != MovingState.STOPPED) {
			transform.position = Vector3.MoveTowards(transform.position, 
				                                     nextPosition,
                                         			 this.speed * Time.deltaTime);
			
			if (movingState == MovingState.MOVING_TO_LEFT) {
				if (transform.position.Equals(nextPosition)) {
					movingState = MovingState.STOPPED;
					// Reaching the final slot notifies the Tube every time; any other slot
					// notifies only on the first stop, so later moves up the queue are not
					// announced as new arrivals.
					if (transform.position.Equals(finalPosition)) {
						stopAtLeastOneTime = true;
						tube.OnMiniElementOnFinalPosition();
					} else if (!stopAtLeastOneTime) {
						stopAtLeastOneTime = true;
                    	tube.OnMiniElementArrivalOnQueue();
					}										
                }
			}			
		}	
	}

	public void MoveToLeftOnTube(int queuePosition) {
		// Each slot is 0.3 further along x, so slot 3 is at x 1.9.
		this.nextPosition = new Vector3(1 + (queuePosition * 0.3f), 1.5f, -2);
    	this.movingState = MovingState.MOVING_TO_LEFT;
	}
	
	public void MoveToDownOnTube() {
		this.nextPosition = new Vector3(1, 1, -2);
    	this.movingState = MovingState.MOVING_TO_DOWN;
		// Destruction is timed, not tied to arrival; the down state is never set back to STOPPED.
		Destroy (gameObject, 1);
	}

	public void SetRandomDirection () {
		// The int overload of Random.Range excludes its upper bound, so this yields 1 to 4.
		int direction = UnityEngine.Random.Range (1, 5);
		DirectionNumber = direction;
	}
	
	public void Explode () {
		
	}
	
	public void Colorize () {
		
	}
}
