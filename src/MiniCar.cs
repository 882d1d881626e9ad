/*
 * Moves a small car along a queue line one slot at a time toward a target slot and notifies the
 * QueueRoad when it arrives. Init sets its kind, slot and sprites from a CarInfo;
 * MoveToNextPosition sets a new target; FixedUpdate steps toward the line point before the current
 * slot, snapping rotation at each point. Explode and Dissapear mark it DEAD so its bomb timeout is
 * no longer reported, and GetCarInfo returns its info with the current direction and bomb seconds.
 */
using UnityEngine;
using System;

public class MiniCar : MonoBehaviour {

	public QueueRoad queueRoad;

	public GameObject explosionPrefab;
	public GameObject colorizePrefab;
	/// <summary>
	/// Slots count down toward 0, the front of the queue; both start at 3 until Init overrides
	/// them.
	/// </summary>
	private int atualPos = 3;
	private int moveToPos = 3;
	private Vector3 nextPosition;
	
	/// <summary>
	/// Starts as STOPPED, the enum's first value, so the car stays put until MoveToNextPosition.
	/// </summary>
	private MovingState movingState;
	private Boolean stopAtLeastOneTime;
	private Direction direction;
	private Car.Type carType;

	public float speed;

	public CarBonus bonusCar;
	public CarNormal carNormal;
	public CarBomb carBomb;

	public LineRotation line;

	public float translationSpeed;
	public float rotateSpeed;
	
	public AudioSource audioSourceExplosion;
	private Action<int> OnCarBombTimesUp;
	private CarInfo carInfo;

	public Direction ValidDirection {
		get {
			return direction;
		}

		set {
			direction = value;
		}
	}

	public Car.Type CarType {
		get {
			return carType;
		}

		set {
			carType = value;
		}
	}

	public Level.Bonu.BonusKind BonusType {
		get { return bonusCar.BonusEffect.BonusType;}
	}

	public bool BonusShowed { 
		get { return bonusCar.BonusEffect.IsShowed();} 
	}

	public bool StopAtLeastOneTime {
		get { return stopAtLeastOneTime; }
	}

	public bool IsMoving {
		get { return movingState.Equals(MovingState.MOVING); }
	}

	void Awake () {
		stopAtLeastOneTime = false;
	}


	private void InitCar(QueueRoad road, LineRotation line, Car.Type carType, int atualPos) {
		this.queueRoad = road;
		this.line = line;
		this.carType = carType;
		this.atualPos = atualPos;
		this.moveToPos = atualPos;

	}

	private void InitCarNormal(QueueRoad road, LineRotation line, Car.Type carType, int atualPos, int spriteIndex) {
		InitCar(road, line, carType, atualPos);
		// Range on ints excludes its upper bound, so the direction value is 1 to 4.
		this.ValidDirection = (Direction) UnityEngine.Random.Range(DirectionUtils.DirectionMin, DirectionUtils.DirectionMax + 1);
		carNormal.Configure(ValidDirection, spriteIndex);
	}

	private void InitCarBonus(QueueRoad road, LineRotation line, Car.Type carType, int atualPos, Level.Bonu.BonusKind bonuType, bool boxOpened) {
		InitCar(road, line, carType, atualPos);
		// Bonus cars accept any swipe and, with onSpawn false, do not spin.
		this.ValidDirection = Direction.ANY;
		bonusCar.Configure(bonuType, boxOpened, false);
	}

	private void InitCarBomb(QueueRoad road, LineRotation line, Car.Type carType, int atualPos, int bombCarSeconds, int spriteIndex) {
		InitCarNormal(road, line, carType, atualPos, spriteIndex);
		carBomb.Configure(bombCarSeconds);
		carBomb.AddListener(OnCarBombTimesUpEvent);
	}

	public void Init(QueueRoad road, LineRotation line, CarInfo carInfo) {
		this.carInfo = carInfo;

		if (carInfo.carType.Equals(Car.Type.NORMAL)) {
			InitCarNormal(road, line, carInfo.carType, carInfo.atualPos, carInfo.spriteIndex);
		}

		if (carInfo.carType.Equals(Car.Type.BONUS)) {
			InitCarBonus(road, line, carInfo.carType, carInfo.atualPos, carInfo.bonuType, carInfo.boxOpened);
		}

		if (carInfo.carType.Equals(Car.Type.BOMB_CAR)) {
			InitCarBomb(road, line, carInfo.carType, carInfo.atualPos, carInfo.bombCarSeconds, carInfo.spriteIndex);
		}
	}

	public void OnCarBombTimesUpEvent() {
		if (!movingState.Equals(MovingState.DEAD)) {
			// Reports the slot the car is heading to, not the one it is passing.
			OnCarBombTimesUp(moveToPos);
		}
	}
	
	void FixedUpdate () {
		if (movingState.Equals(MovingState.MOVING)) {
			LineRotation.PositionRotation pos = line.GetPositonRotation(atualPos - 1);
			transform.position = Vector3.MoveTowards(transform.position, pos.position, translationSpeed * Time.deltaTime);
			if (Vector3.Distance(transform.position, pos.position) < 0.1f) {
				// From slot 3 with target 1 the car heads to line point 2, becomes slot 2, then
				// heads to point 1 and stops at slot 1.
				atualPos = Mathf.Max(0, atualPos - 1);
				CorrectRotation(pos.angle);
				if (atualPos == moveToPos) {
					movingState = MovingState.STOPPED;
					// Slot 0 fires OnMiniCarOnFinalPosition on every stop there; any other slot
					// fires OnMiniCarArrivalOnQueue only on the car's first stop.
					if (atualPos == 0) {
						stopAtLeastOneTime = true;
						queueRoad.OnMiniCarOnFinalPosition();
					} else if (!stopAtLeastOneTime) {
						stopAtLeastOneTime = true;
						queueRoad.OnMiniCarArrivalOnQueue();
					}
				}
			} else {
				Vector3 pos2 = transform.position - pos.position;
				float angle = Mathf.Atan2(pos2.y, pos2.x) * Mathf.Rad2Deg;
				angle = pos.angle;
				Quaternion newRotation = Quaternion.AngleAxis(angle, Vector3.forward);

				// Turns toward the point's angle at rotateSpeed times translationSpeed degrees per
				// second.
				transform.rotation = Quaternion.RotateTowards(transform.rotation, newRotation, rotateSpeed * translationSpeed * Time.deltaTime);
				// Drops the x and y parts so the car only turns in the 2D plane.
				transform.rotation = new Quaternion(0, 0, transform.rotation.z, transform.rotation.w);
			}

		}
	}

	void CorrectRotation(float angle) {
		transform.rotation = Quaternion.Euler(0, 0, angle);
	}

	public void MoveToNextPosition(int queuePosition) {
		moveToPos = queuePosition;
		movingState = MovingState.MOVING;
	}

	public void Dissapear() {

		movingState = MovingState.DEAD;

		Animator animator = GetComponent<Animator>();
		animator.SetTrigger("teletransportDown");
		Destroy(gameObject, 1);
	}

	public void SetRotationLevel(float level) {
		// A level of 1.5 sets rotateSpeed to 60.
		rotateSpeed = ROTATION_DEFAULT * level;
	}

	private const float ROTATION_DEFAULT = 40f;

	public void Explode() {
		movingState = MovingState.DEAD;
		GameObject go = 
			(GameObject)Instantiate(explosionPrefab, transform.position, Quaternion.Euler(0, 0, 0));
		MiniElementExplosion miniElementExplosion = 
			(MiniElementExplosion) go.GetComponent(typeof(MiniElementExplosion));
		Destroy(gameObject);
	}
 
	public void Paint (Direction newDirection) {
		// Bonus cars are left unchanged; painted cars switch to sprite 0 and get a colorize effect
		// parented so it moves with them.
		if (CarType == Car.Type.NORMAL || carType == Car.Type.BOMB_CAR) {
			ValidDirection = newDirection;
			carNormal.Configure(ValidDirection, 0);

			GameObject go =
				(GameObject)Instantiate(colorizePrefab, transform.position, Quaternion.Euler(0, 0, 0));
			go.transform.parent = gameObject.transform;
			MiniElementColorize  miniElementColorize = 
				(MiniElementColorize) go.GetComponent(typeof(MiniElementColorize));
			miniElementColorize.Configure(newDirection);
		}
	}

	private enum MovingState {
		STOPPED,
		MOVING,
		DEAD
	}

	public void AddListenerBombCar(Action<int> OnCarBombTimesUp) {
		this.OnCarBombTimesUp = OnCarBombTimesUp;
	}

	public CarInfo GetCarInfo() {
		carInfo.bombCarSeconds = carBomb.Seconds;
		carInfo.direction = ValidDirection;
		return carInfo;
	}
}
