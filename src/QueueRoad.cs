/*
 * Keeps a queue of mini cars on a path built from road-part graphics. Configure creates the
 * graphics and reverses their part order. It then feeds one path point per part into a
 * LineRotation and links the Garage. It must run before ConfigureMaxMiniCars, which reads
 * roadParts. Cars are created only after OnGameStart. Each new car spawns at the last path vertex
 * and is sent to the slot after the last car. Removing a car re-slots every car behind it. Parts
 * beyond the allowed count are marked as anti-park. A stopped car landing on one of them fires the
 * listener. Bonuses widen the allowed count or repaint every car.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class QueueRoad : MonoBehaviour, BonusEffectHandler, GameComponent {
	public GameObject miniCarPrefab;

	public GameObject lineRotationPrefab;
	public List<GameObject> queueRoadPrefabs;

	public AudioSource audioSourcePaintCars;
	public AudioSource audioSourceExplodeCars;
	public AudioSource audioSourceDecreaseAntiPark;
	
	private QueueRoadPart[] roadParts;

	private List<GameObject> miniCars;
	private LineRotation line;
	private int bombCarSeconds;	

	private Action OnMiniCarReachAntiParkArea;
	private Action OnBombCarExplode;

	private int maxMiniCars;

	public float z = 0.3f;

	private GameObject queueRoadGraphics;
	private float rotationLevelMiniCar;
	public Spawner spawner;
	private Garage garage;
	public Garage Garage {
		get {
			return garage;
		} 
	}

	private bool start = false;

	private int miniCarsOnQueue = 0;
        
	public void Configure (int queueId) {
		miniCars = new List<GameObject>();
		start = false;
		roadParts = null;
		
		if (lineRotationPrefab != null) {
			// queueId is clamped to a valid prefab index, so 5 with three prefabs picks index 2.
			queueRoadGraphics = Instantiate(queueRoadPrefabs[Mathf.Clamp(queueId,0,queueRoadPrefabs.Count - 1)]);
			roadParts = queueRoadGraphics.GetComponentsInChildren<QueueRoadPart>();
			// The reversal makes path points come in the opposite order to the child components.
			Array.Reverse(roadParts);

			GameObject line = GameObject.Instantiate(lineRotationPrefab);
			this.line = line.GetComponent<LineRotation>();
			this.line.loop = false;
			this.line.CleanPath();
			// Mini cars get the inverse of the graphics' x scale, so a scale of 2 gives 0.5.
			rotationLevelMiniCar = 1f / queueRoadGraphics.transform.localScale.x;

			this.line.SetVertexCount(roadParts.Length * 3);

			foreach (QueueRoadPart roadPart in roadParts) {
				roadPart.AddPath(this.line, z);
			}

			garage = queueRoadGraphics.GetComponentInChildren<Garage>();
			garage.queueRoad = this;
		}
	}

	public void ConfigureBombCarSeconds(int bombCarSeconds) {
		this.bombCarSeconds = bombCarSeconds;
	}

	public void ConfigureMaxMiniCars(int maxMiniCars) {
		// The stored count is clamped to the number of parts.
		this.maxMiniCars = Mathf.Clamp(maxMiniCars, 0,  roadParts.Length);
		
		int pos = 0;
		foreach (QueueRoadPart roadPart in roadParts) {
			// This marks every part whose index is at least maxMiniCars. With 4 allowed and 6
			// parts, indices 4 and 5 become anti-park.
			roadPart.MarkAsAntiParkArea(pos > maxMiniCars - 1);
			pos++;
		}
	}

	public void AddListenerMiniCarReachAntiParkArea (Action OnMiniCarReachAntiParkArea) {
		this.OnMiniCarReachAntiParkArea = OnMiniCarReachAntiParkArea;
	}

	public void AddListenerBombCar (Action OnBombCarExplode) {
		this.OnBombCarExplode = OnBombCarExplode;
	}
	
	//Métodos de GameComponent
	public virtual void OnGameStart() {
		start = true;
	}
	
	public virtual void OnGameEnd() {
		start = false;
	}
	
	//Métodos de BonusEffectHandler
	public virtual void PerformBonus(Level.Bonu.BonusKind bonusType, Road road) {

		//Incrementa o anti-parque
		if (bonusType == Level.Bonu.BonusKind.ANTI_PARK_DECREASE) {
			DecreseAntiPark();
		}
		
		//Pinta os mini-carros
		else if (bonusType == Level.Bonu.BonusKind.PAINT_CAR) {
			PaintMiniCars(road.direction);
		}
		
	}

	public virtual GameObject GetGameObjectJump(Level.Bonu.BonusKind bonusType, Road road) {
		
		if (bonusType == Level.Bonu.BonusKind.ANTI_PARK_DECREASE) {
			Debug.Log("Max mini cars:" + maxMiniCars);
			// This targets the first anti-park part, at index maxMiniCars. It gives null once
			// maxMiniCars reaches Length - 1.
			return maxMiniCars < (roadParts.Length -1) ? roadParts[maxMiniCars].gameObject : null;
		}

		if (bonusType == Level.Bonu.BonusKind.PAINT_CAR) {
			// This picks the car just before the middle. With 5 cars it gives 5/2 = 2, then 1
			// after the clamp. With 1 car it gives 0.
			int pos = (miniCars.Count / 2) ;
			pos = Mathf.Clamp(pos - 1, 0, miniCars.Count - 1);

			// An empty queue has no car to jump to.
			return miniCars.Count > 0 ? miniCars[pos].gameObject : null;
		}

		return null;
	}

	public void CreateMiniCar(CarInfo carInfo) {
		//Ainda não pode criar mini-carros
		if (!start)
			return;

		lock(miniCars) {
			if (IsQueueFull())
				return;

			// New cars appear at the last path vertex with its angle, and their position index is
			// set to the vertex count.
			Vector3    position = line.GetPositonRotation(line.GetVertexCount()-1).position;
			float angle = line.GetPositonRotation(line.GetVertexCount()-1).angle;

			Debug.Log("Angle:" + angle);
			GameObject miniCar = (GameObject) GameObject.Instantiate(miniCarPrefab, position, Quaternion.Euler(0f, 0f, angle));
			miniCar.transform.parent = queueRoadGraphics.transform;
			MiniCar miniCarComp = (MiniCar) miniCar.GetComponent(typeof(MiniCar));
		
			carInfo.atualPos = line.GetVertexCount();
			miniCarComp.Init(this, this.line, carInfo);
			miniCarComp.AddListenerBombCar (OnCarBombTimesUp);
			miniCarComp.SetRotationLevel(rotationLevelMiniCar);
			// The new car's slot is the current count, one behind the last car, because it is
			// added to the list only afterwards.
			miniCarComp.MoveToNextPosition(miniCars.Count);

			miniCars.Add(miniCar);
		}
	}

	public void OnMiniCarArrivalOnQueue() {
		VerifyIfOnMiniCarReachAntParkArea();
		OnMiniCarNumberOnQueueChange();
	}

	public void OnMiniCarOnFinalPosition() {
		spawner.OnMiniCarOnFinalPosition();
	}

	public void OnMiniCarNumberOnQueueChange() {
		UpdateMiniCarsStoppedOnQueueValue();
	}

	public MiniCar GetNextMiniCar() {
		// This takes the head of the queue. It returns null when the queue is empty or the head is
		// still moving.
		MiniCar miniCar = RemoveMiniCar(0);
		if (miniCar) {
			miniCar.Dissapear();
		}
		return miniCar;
	}

	private void ExplodeMiniCar(int positionCar) {
		MiniCar miniCar = RemoveMiniCar(positionCar);
		if (miniCar) {
			miniCar.Explode();
			audioSourceExplodeCars.Play ();
		}
	}

	private MiniCar RemoveMiniCar(int position) {
		if (miniCars == null || miniCars.Count == 0)
			return null;

		GameObject gameObject = miniCars[position];
		MiniCar miniCar = (MiniCar) gameObject.GetComponent(typeof(MiniCar));
		
		// A moving car is left in place, and the caller gets null.
		if (miniCar.IsMoving)
			return null;

		miniCars.RemoveAt(position);
		// Every car from the removed index onward is given its new lower index, closing the gap.
		MoveMiniCarsToNextPosition(position);
		OnMiniCarNumberOnQueueChange();
		return miniCar;
	}

	public void OnCarBombTimesUp (int positionCar) {
		ExplodeMiniCar (positionCar);

		if (OnBombCarExplode != null) {
			OnBombCarExplode ();
		}

	}

	public void MoveMiniCarsToNextPosition(int position) {
		for (int i = position; i < miniCars.Count; i++) {
			MiniCar miniCar = (MiniCar) miniCars[i].GetComponent(typeof(MiniCar));
			miniCar.MoveToNextPosition(i);
		}
	}
	
	private void VerifyIfOnMiniCarReachAntParkArea() {
		if (start && OnMiniCarReachAntiParkArea != null) {
			UpdateMiniCarsStoppedOnQueueValue();
			Debug.Log("AntiPark: " + miniCarsOnQueue + "/" + maxMiniCars);
			// The count of stopped cars is used as a 1-based slot. With 3 stopped cars,
			// roadParts[2] is checked.
			if (((miniCarsOnQueue - 1) < roadParts.Length) 
			    && roadParts[miniCarsOnQueue - 1].IsAntiParkArea()) {
				OnMiniCarReachAntiParkArea();
			}
		}
	}

	private void UpdateMiniCarsStoppedOnQueueValue() {
		miniCarsOnQueue = 0;
		// Only cars that have stopped at least once are counted, so cars still driving in are
		// ignored.
		foreach (var x in miniCars) {
			MiniCar miniCar = (MiniCar) x.GetComponent(typeof (MiniCar));
			if (miniCar.StopAtLeastOneTime) {
				miniCarsOnQueue ++;
			}
		}
	}

	private bool IsQueueFull() {
		return miniCars.Count >= line.GetVertexCount();
	}

	private void DestroyAllMiniCars () {
		if (miniCars == null) {
			return;
		}

		lock (miniCars) {
			foreach (var x in miniCars) {
				MiniCar miniCar = (MiniCar) x.GetComponent(typeof (MiniCar));
				miniCar.Explode();
			}

			// The list is replaced only after every car has been told to explode.
			miniCars = new List<GameObject>();
		}
	}

	public void DestructMiniCars () {
		DestroyAllMiniCars();
		OnMiniCarNumberOnQueueChange();
		audioSourceExplodeCars.Play ();
	}

	public void PaintMiniCarsRandomColor () {
		// The int upper bound is exclusive, so + 1 includes DirectionMax.
		int direction = UnityEngine.Random.Range (DirectionUtils.DirectionMin, DirectionUtils.DirectionMax + 1);
		PaintMiniCars ((Direction) direction);
	}

	public void PaintMiniCars (Direction direction) {
		if (miniCars == null || miniCars.Count == 0) {
			return;
		}
		
		lock (miniCars) {
			foreach (var x in miniCars) {
				MiniCar miniCar = (MiniCar) x.GetComponent(typeof (MiniCar));
				miniCar.Paint (direction);
			}
		}
		audioSourcePaintCars.Play ();
	}

	public void DecreseAntiPark () {
		// Allowing one more car moves the anti-park boundary back by one part.
		ConfigureMaxMiniCars(maxMiniCars + 1);
		audioSourceDecreaseAntiPark.Play ();
	}
	

}



/// <summary>
/// A curved road part that places its path point diagonally off its centre. The offset is 0.3 on
/// each axis, scaled by the parent's x scale. The signs of the offset come from the direction, and
/// the point's angle is the configured curveAngle.
/// </summary>
public class QueueRoadCurvePart : QueueRoadPart {
	public float curveAngle;

	public override void AddPath (LineRotation lineRotation, float z) {
		float scale = transform.parent != null ? transform.parent.transform.localScale.x : 1;
		
		Vector3 position = new Vector3(0, 0, z) + transform.position;
		float angle = DirectionUtils.DirectionToAngle(direction);
		// For DOWN, flipx is 1 and flipy is -1, giving an offset of (+0.3, -0.3) times the scale.
		float flipx = direction == Direction.DOWN || direction == Direction.RIGHT ? 1 : -1;
		float flipy = direction == Direction.UP || direction == Direction.RIGHT ? 1 : -1;
		position += new Vector3 (0.3f * flipx * scale, 0.3f * flipy * scale, 0);
		angle = curveAngle;
		lineRotation.SetPosition (position, angle);
	}
}
