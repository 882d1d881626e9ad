/*
 * Wires the spawner's bad-move events to the IntDecreaser and turns each new count into a warning
 * flag for one listener.
 */
using UnityEngine;
using System;

public class BadMovesCounter : MonoBehaviour, IConstraint, Interface {
	public IntDecreaser intDecreaser;
	public Spawner spawner;
	private Action<bool> onConstraintWarning;
		
	private void Start() {
		spawner.AddListenerBadMove(intDecreaser.OnDecreaseEvent);
		intDecreaser.AddListener(CheckIfIsWarning);
	}

	public virtual void AddListenerOnConstraintWarning(Action<bool> onConstraintWarning) {
		this.onConstraintWarning = onConstraintWarning;
	}
	private void CheckIfIsWarning(int value) {
		if(onConstraintWarning != null) {
			// True once fewer than two moves remain: 1 or 0 warns, 2 does not.
			onConstraintWarning(value < 2);
		}
	}
}
