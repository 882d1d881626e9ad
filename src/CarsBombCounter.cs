/*
 * Counts down a bomb-car budget fed by both the spawner's and the queue's bomb-car events, and
 * reports each new count as a warning flag to one listener.
 */
using UnityEngine;
using System;

public class CarsBombCounter : MonoBehaviour, IConstraint, Interface  {
	public IntDecreaser intDecreaser;
	public Spawner spawner;
	public QueueRoad queue;
	private Action<bool> onConstraintWarning;
	
	private void Start() {
		spawner.AddListenerBombCar(intDecreaser.OnDecreaseEvent);
		queue.AddListenerBombCar(intDecreaser.OnDecreaseEvent);
		intDecreaser.AddListener(CheckIfIsWarning);
	}
	
	public virtual void AddListenerOnConstraintWarning(Action<bool> onConstraintWarning) {
		this.onConstraintWarning = onConstraintWarning;
	}
	private void CheckIfIsWarning(int value) {
		if(onConstraintWarning != null) {
			// Warns once fewer than two remain.
			onConstraintWarning(value < 2);
		}
	}
}
