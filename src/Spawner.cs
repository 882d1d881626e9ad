/*
 * Holds the single current car and turns player swipes into moves and points. DoMove accepts a
 * gesture and hands its direction to the car. OnCarSlided then scores the car, clears it and pulls
 * the next mini car from the QueueRoad to build a new full car. Gesture ids tell whether a swipe
 * belongs to a new gesture or continues one. Continuing swipes in the previous car's direction
 * count as a multislide, and reaction time is measured from the car's spawn. The class also drives
 * the danger halo, handles the active-road bonus and reports the last three slide directions.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Spawner : MonoBehaviour, BonusEffectHandler {
	public const float ATIVE_ROAD_FATOR = 2;
	public AudioSource audioSourceExplodeCars;
	
	//Prefabs
	public GameObject carPrefab;
	
	public Road blueRoad;
	public Road yellowRoad;
	public Road greenRoad;
	public Road redRoad;
	
	public PointsSpot pointsSpot;
	public QueueRoad queue;
	
	public PointsFeedBack pointsFeedback;
	
	private GameObject atualCar;
	private Action OnCarBombTimesUp;
	private Action OnBadMove;

	private int idLastGesture = -1;
	/// <summary>
	/// DoMove locks on this object around reading and writing the last gesture id.
	/// </summary>
	public System.Object locker = new UnityEngine.Object ();

	private IList<Road> roads;

	private Action<BonusEffect, Road> OnBonusActiveted;
	
	// Use this for initialization
	void Start () {
		roads = new List<Road>();
		roads.Add(blueRoad);
		roads.Add(yellowRoad);
		roads.Add(greenRoad);
		roads.Add(redRoad);
	}

	public void AddListenerBombCar (Action OnCarBombTimesUp) {
		this.OnCarBombTimesUp = OnCarBombTimesUp;
	}

	public void AddListenerBadMove (Action OnBadMove) {
		this.OnBadMove = OnBadMove;
	}

	public void Configure (Action<BonusEffect, Road> OnBonusActiveted) {
		this.OnBonusActiveted = OnBonusActiveted;
	}
	
	private bool IsNewGesture (InputController.Gesture gesture) {
		return idLastGesture != gesture.Id;
	}

	private Direction lastCarDirectionNumber;
	private int lastCarPoints;
	private float lastCarSlidedTime;
	private int multislide = 0;
	private bool IsMultiSlide (InputController.Gesture gesture, Car car) {

		bool sameGesture = !IsNewGesture(gesture);

		if (sameGesture) {
			// A continuing gesture is a multislide only when this car's valid direction equals the
			// previous car's.
			return (car.ValidDirection == lastCarDirectionNumber);
		}

		return false;
	}

	private bool IsGoodMove (InputController.Gesture gesture, Car car) {
		return car.IsRightDirection(gesture.SlideDirection);
	}

	private bool IsMoveOut (InputController.Gesture gesture, Car car) {
		// A new gesture always moves the car out; a continuing one does only in the car's right
		// direction.
		return (IsNewGesture(gesture) || IsGoodMove(gesture, car));
	}

	private float lastCarSpawnedTime;

	public bool DoMove (InputController.Gesture gesture, bool tutorial) {

		float now = Time.time;
		
		// Swipes within 0.2 seconds of the last slide are ignored.
		if (now - lastCarSlidedTime < 0.2f)
			return false;


		//Não existe nenhum carro, então não pode fazer movimento nenhum
		if (atualCar == null) {
			return false;
		}
		
		//sem lock esta havendo o crash do gesture.id == idlastgesture ao mesmo tempo
		lock (locker) {
			bool moveOut = false;
			Vector3 gestureDirection = gesture.SlideDirection;

			if (!gestureDirection.Equals(Vector3.zero)) {
				Car car = (Car) atualCar.GetComponentInChildren(typeof(Car));
				
				if (IsMoveOut(gesture, car)) {
					// In tutorial mode only the correct direction moves the car; a wrong swipe
					// does nothing but still records the gesture id.
					if (tutorial) {
						if (car.IsRightDirection(gestureDirection)) {
							bool goodmove = car.HandleGesture(gestureDirection);


							moveOut = true;
							OnCarSlided(car, gesture, goodmove);
						}
					} else {
						bool goodmove = car.HandleGesture(gestureDirection);
						moveOut = true;
						OnCarSlided(car, gesture, goodmove);
					}
				}
			}
			
			// The id is stored even when nothing moved, so later swipes of the same gesture are
			// treated as continuations.
			idLastGesture = gesture.Id;
			
			return moveOut;
		}
	}
	
	private void OnCarSlided(Car car, InputController.Gesture gesture, bool goodmove) {
		int pointsCar = 0;

		if (goodmove) {
			pointsCar = GoodMove(car, gesture);
		} else {
			BadMove(car);
		}

		lastCarDirectionNumber = car.ValidDirection;
		lastCarPoints = pointsCar;
		
		lastCarSlidedTime = Time.time;
		
		// The current car is cleared first; otherwise CreateCarGOFromQueueRoad would return
		// without spawning.
		atualCar = null;
		
		CreateCarGOFromQueueRoad();
	}
	
	private void BadMove(Car car) {
		Debug.Log("Bad Move");
		pointsFeedback.DoAnimationPointsOnBadMove(car.gameObject, car.GetCarInfo().showFeedback);
		multislide = 0;
		
		if (OnBadMove != null) {
			OnBadMove();
		}
	}
	
	private int GoodMove(Car car, InputController.Gesture gesture) {
		// The streak counter goes up on each multislide and restarts at 1 otherwise; BadMove sets
		// it to 0.
		multislide = IsMultiSlide(gesture, car) ? multislide + 1 : 1;
		int points = CalculatePoints(car, gesture);
		
		pointsSpot.OnNewPoints(points);

		pointsFeedback.DoAnimationPointsOnGoodMove(car.gameObject, points, multislide, car.GetCarInfo().showFeedback);
		OnCarSlidedAchievement (DirectionUtils.Vector3ToDirection(gesture.SlideDirection));

		return points;
	} 
	
	public void OnMiniCarOnFinalPosition() {
		CreateCarGOFromQueueRoad();
	}
	
	private void CreateCarGOFromQueueRoad() {
		if (atualCar != null)
			return;

		// Null means the queue is empty or its head is still moving; a car then arrives later
		// through OnMiniCarOnFinalPosition.
		MiniCar miniCar = queue.GetNextMiniCar();
		if (miniCar == null)
			return;

		CreateCarGO(miniCar.GetCarInfo());
	}

	public void CreateCarGO(CarInfo carInfo) {
		atualCar = Instantiate(carPrefab);
		Car carComp = (Car) atualCar.GetComponentInChildren(typeof(Car));
		carComp.Init(roads, carInfo);
		carComp.AddListenerBombCar(OnCarBombTimesUpEvent);
		carComp.AddListenerBonusActived(OnBonusActiveted);
		
		lastCarSpawnedTime = Time.time;
	}

	public void EnableHaloDanger () {
		Animator haloAnimator = GetComponent<Animator>();
		haloAnimator.SetBool("danger", true);
	}

	public void DisableeHaloDanger () {
		Animator haloAnimator = GetComponent<Animator>();
		haloAnimator.SetBool("danger", false);
	}

	public void OnCarBombTimesUpEvent(GameObject carGO) {
		// Whichever car is current is exploded, and a replacement is pulled from the queue before
		// the listener runs.
		if (atualCar != null) {
			Car car = (Car) atualCar.GetComponentInChildren(typeof(Car));
			car.Explode();
			audioSourceExplodeCars.Play ();

			atualCar = null;
			CreateCarGOFromQueueRoad();

			if (OnCarBombTimesUp != null) {
				OnCarBombTimesUp();
			}
		}
	}
	
	private int CalculatePoints(Car car, InputController.Gesture gesture) {
		
		bool before = false;
		bool multislide = IsMultiSlide(gesture, car);
		float reactionTime = 0;

		// A slide that started before this car spawned is flagged as before, with a reaction time
		// of 0.
		if (lastCarSpawnedTime < gesture.SlideStartTime) {
			reactionTime = gesture.SlideStartTime - lastCarSpawnedTime;
		} else {
			before = true;
		}

		int points = CalculatePoints(car, before, multislide, reactionTime, false);

		return points;
	}
	
	private int CalculatePoints(Car car, bool before, bool multislide, float reactionTime, bool ativeRoad) {
		// Points are chained: the car's base points, then the multislide rule, then the road's
		// doubling, then truncated to int.
		return (int) CalculatePointsAtiveRoad(car, CalculatePointsCarMulti(multislide, CalculatePointsCar(car, before, reactionTime)));
	}
	
	private float CalculatePointsCar(Car car, bool before, float reactionTime) {
		return car.CalculatePoints(before, reactionTime);
	}
	
	private float CalculatePointsCarMulti(bool multislide, float points) {
		if (!multislide) {
			return points;
		}
		
		// A multislide adds a quarter of the new points to the previous car's points. With 40
		// before and 20 now this gives 45, or 90 on an active road.
		return lastCarPoints + (points / 4);
	}

	private float CalculatePointsAtiveRoad(Car car, float points) {

		return car.ChosenRoad.CalculatePoints(points);
	}

	//ROAD BONUS
	public virtual void PerformBonus(Level.Bonu.BonusKind bonusType, Road road) {
		
		//Ativa as estradas
		if (bonusType == Level.Bonu.BonusKind.ATIVE_ROAD) {
			// The chosen road stays active for 4 seconds, extended by any repeat.
			road.Activate(4);
		}
	}

	public virtual GameObject GetGameObjectJump(Level.Bonu.BonusKind bonusType, Road road) {
		
		if (bonusType == Level.Bonu.BonusKind.ATIVE_ROAD) {
			// The road with the same direction is looked up in this spawner's own list.
			return Road.GetRoadByDirection(road.direction, roads).gameObject;
		}
		
		return null;
	}

	//LAST 3 DIRECTIONS

	private List<Direction> lastDirections;

	public void OnCarSlidedAchievement (Direction d) {

		if (lastDirections == null) {
			lastDirections = new List<Direction>();
		}

		// The newest direction goes first.
		if (lastDirections.Count > 0) {
			lastDirections.Insert(0, d);
		} else {
			lastDirections.Add(d);
		}

		// Only the three newest are kept, so [U, R, D, L] becomes [U, R, D].
		lastDirections = lastDirections.GetRange(0, Mathf.Min(3, lastDirections.Count));

		RemoteUser.ReportLast3Directions(lastDirections);
	}
}
