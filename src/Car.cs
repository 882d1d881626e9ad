/*
 * A swipeable car whose behavior depends on its kind: normal, bonus or bomb, each a child
 * component set up by Init from a CarInfo. HandleGesture turns a swipe into a chosen direction and
 * road, starts the fall-out animation and move, plays a sound and, for bonus cars, starts the box
 * reveal; it returns whether the swipe matched the valid direction. Bomb timeouts and bonus
 * activations go up through single listeners, and CalculatePoints scores the move.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Car : MonoBehaviour {


	//
	//	[1] TYPE OF AND INIT CAR
	//
	public enum Type{NORMAL, BONUS, BOMB_CAR};
	private Type carType;
	public CarNormal carNormal;
	public CarBonus bonusCar;
	public CarBomb carBomb;

	// [2] ROADS, DIRECTIONS AND ROTATION
	//
	public IList<Road> roads;
	public SpriteRenderer spriteRenderer;
	private CarInfo carInfo;
	private Road validRoad;
	private Direction validDirection;
	private Direction chosenDirection;
	private Road chosenRoad;


	public Type CarType {
		get {
			return carType;
		}
	}

	public Direction ValidDirection {
		get {
			return validDirection;
		}
		
		set {
			validDirection = value;
			// ANY resets rotation to zero and NONE leaves it as it is; validRoad is looked up for
			// every value.
			if (validDirection == Direction.ANY) {
				transform.rotation = Quaternion.Euler(0, 0, 0);
			} else if (validDirection != Direction.NONE) {
				Rotate(validDirection);
			}

			validRoad = GetRoadByDirection(validDirection);
		}
	}

	public Direction ChosenDirection {
		get {
			return chosenDirection;
		}
	}

	public Road ChosenRoad {
		get {
			return chosenRoad;
		}
	}


	// [3] MOVING OUT
	//
	public float moveOutSpeed = 10;
	public AudioSource audioSourceSlide;
	public AudioSource audioSourceBadMove;
	private Vector3 endPosition;
	private bool moving;

	
	// [4] BOMB CAR
	//
	private Action<GameObject> OnCarBombTimesUp;
	
	// [5] BONUS CAR
	//
	private Action<BonusEffect, Road> OnBonusActiveted;
	

	// [0] CAR UTILS
	//
	public const float NORMAL_CAL_BEFORE = 250f;
	public const float BOMB_CAR_BEFORE = 400f;

	private const float K1_NORMAL_CAR = 100f;
	private const float F1_NORMAL_CAR = 0.3f;
	private const float MIN_NORMAL_CAR = 30;
	private const float MAX_NORMAL_CAR = 350;

	private const float K2_BOMB_CAR = 80;
	private const float F2_BOMB_CAR = 0.05f;
	private const float MIN_BOMB_CAR = 30;
	private const float MAX_BOMB_CAR = 1500;

	public Road GetRoadByDirection (Direction d) {
		return Road.GetRoadByDirection(d, roads);
	}

	public void Rotate(Direction direction) {
		// Each direction step turns 90 degrees clockwise: a value of 1 gives 0 degrees, 2 gives
		// -90, 4 gives -270.
		transform.rotation = Quaternion.Euler(0, 0, 90 - (((int) direction) * 90));
	}

	void Start () {
		endPosition = transform.position;
		moving = false;
		chosenDirection = Direction.NONE;
	}

	/// <summary>
	/// roads is assigned before ValidDirection because the setter looks up a road in it.
	/// </summary>
	private void InitCar(IList<Road> roads, Direction direction, Type carType) {
		this.roads = roads;
		this.ValidDirection = direction;
		this.carType = carType;
	}

	private void InitCarNormal(IList<Road> roads, Direction direction, Type carType, int spriteIndex) {
		InitCar(roads, direction, carType);
		carNormal.Configure(ValidDirection, spriteIndex);
	}

	private void InitCarBonus(IList<Road> roads, Direction direction, Type carType, Level.Bonu.BonusKind bonuType, bool boxOpened) {
		InitCar(roads, direction, carType);
		bonusCar.Configure(bonuType, boxOpened, true);
		bonusCar.BonusEffect.AddListener(OnBonusActivetedEvent);
	}

	private void InitCarBomb(IList<Road> roads, Direction direction, Type carType, int bombCarSeconds, int spriteIndex) {
		// A bomb car goes through the normal setup too, so it also gets a directional sprite.
		InitCarNormal(roads, direction, carType, spriteIndex);
		carBomb.Configure(bombCarSeconds);
		carBomb.AddListener(OnCarBombTimesUpEvent);
	}

	public void Init(IList<Road> roads, CarInfo carInfo) {

		this.carInfo = carInfo;

		// The three checks are independent; a car type matches at most one.
		if (carInfo.carType.Equals(Type.NORMAL)) {
			InitCarNormal(roads, carInfo.direction, carInfo.carType, carInfo.spriteIndex);
		}

		if (carInfo.carType.Equals(Type.BONUS)) {
			InitCarBonus(roads, carInfo.direction, carInfo.carType, carInfo.bonuType, carInfo.boxOpened);
		}

		if (carInfo.carType.Equals(Type.BOMB_CAR)) {
			InitCarBomb(roads, carInfo.direction, carInfo.carType, carInfo.bombCarSeconds, carInfo.spriteIndex);
		}
	}

	public void OnCarBombTimesUpEvent() {
		// Only an unswiped car reports its timeout; once HandleGesture sets a direction the bomb
		// runs out silently.
		if (chosenDirection == Direction.NONE) {
			OnCarBombTimesUp(gameObject);
		}
	}

	public void OnBonusActivetedEvent(BonusEffect bonusEffect, Road road) {
		OnBonusActiveted(bonusEffect, road);
	}

	void Update() {
		if (moving) {
			// Travel speed is fixed at 20 units per second; moveOutSpeed only sets how far the end
			// point lies.
			transform.position = Vector3.MoveTowards(transform.position, endPosition, 20f * Time.deltaTime);
		}
	}

	public Boolean IsRightDirection(Vector3 direction) {
		Direction finalDirection = DirectionUtils.Vector3ToDirection(direction);

		// ANY accepts every swipe, even one that maps to NONE; otherwise the valid road decides.
		if (ValidDirection == Direction.ANY) {
			return true;
		}

		return validRoad.IsRightDirection(finalDirection);
	}

	public bool HandleGesture(Vector3 direction) {

		// Vector3ToDirection needs an exact unit axis vector; anything else becomes NONE.
		chosenDirection = DirectionUtils.Vector3ToDirection(direction);
		chosenRoad = GetRoadByDirection(chosenDirection);
		bool rightDirection = IsRightDirection(direction);

		// The parent object, and everything under it, is destroyed 3 seconds after the swipe
		// whatever the result.
		Destroy(transform.parent.gameObject, 3);

		// For a right swipe with moveOutSpeed 10 the end point is (10, 0, -3).
		endPosition = new Vector3(direction.x * moveOutSpeed, direction.y * moveOutSpeed, -3);
		moving = true; 

		Animator animator = GetComponent<Animator>();
		animator.SetTrigger("carFall");
		GetComponent<RotateInfinite>().Enable(false);

		Rotate(chosenDirection);

		AudioSource audioSource = rightDirection ? audioSourceSlide : audioSourceBadMove;
		audioSource.Play();

		if (CarType == Type.BONUS) {
			bonusCar.OnCarSlided(ChosenRoad);
		}

		return rightDirection;
	}

	// Points by SPEED-RUSH doc

	public float CalculatePoints(Boolean before, float reactionTime) {
		if (IsPointBonus()) {
			return 750;
		}

		// Before-scores are fixed: 400 for a bomb car, 250 for any other type, bonus cars
		// included.
		if (before) {
			if (CarType == Type.BOMB_CAR) {
				return BOMB_CAR_BEFORE;
			} else { // NORMAL
				return NORMAL_CAL_BEFORE;
			}
		} else { // AFTER
			if (CarType == Type.BOMB_CAR) {
				return ReactionTimePoints(reactionTime, K2_BOMB_CAR, F2_BOMB_CAR, MIN_BOMB_CAR, MAX_BOMB_CAR);
			} else { // NORMAL
				return ReactionTimePoints(reactionTime, K1_NORMAL_CAR, F1_NORMAL_CAR, MIN_NORMAL_CAR, MAX_NORMAL_CAR);
			}
			
		}
	}

	private float ReactionTimePoints(float reactionTime, float v1, float v2, float min, float max) {
		// Points fall with reaction time and are clamped: a normal car at 0 s gets 100/0.3 = 333,
		// at 0.7 s gets 100, and past about 3 s sits at the 30 floor; a bomb car at 0 s would get
		// 1600 but is held to 1500, and at 0.15 s gets 400.
		return Mathf.Clamp(v1 / (v2 + reactionTime), min, max);
	}

	public Boolean IsPointBonus() {
		return false;
	}

	// EXPLOSION

	[Serializable]
	public class IntWordKey {
		public int intValue;
		public MultiLanguageSupport.WordKey wordKey;
		public Color color;
	}

	public GameObject explosionPrefab;


	public void Explode() {
		GameObject go = 
			(GameObject)Instantiate(explosionPrefab, transform.position,  Quaternion.Euler(0, 0, 0));
		MiniElementExplosion miniElementExplosion = (MiniElementExplosion) go.GetComponent(typeof(MiniElementExplosion));
		Destroy(gameObject);
	}

	// BOMB

	public void AddListenerBombCar(Action<GameObject> OnCarBombTimesUp) {
		this.OnCarBombTimesUp = OnCarBombTimesUp;
	}

	// BONUS 

	public void AddListenerBonusActived(Action<BonusEffect, Road> OnBonusActiveted) {
		this.OnBonusActiveted = OnBonusActiveted;
	}


	// INFO OBJECT

	public CarInfo GetCarInfo() {
		// Refreshes the remaining bomb seconds and current valid direction before returning the
		// stored info.
		carInfo.bombCarSeconds = carBomb.Seconds;
		carInfo.direction = ValidDirection;
		return carInfo;
	}
}
