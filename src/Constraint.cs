/*
 * Relays on/off warnings from another constraint component to a single listener, passing on only
 * changes of state.
 */
using System;
using UnityEngine;

public class Constraint : MonoBehaviour, IConstraint {

	public MonoBehaviour constraint;

	private Action<bool> onConstraintWarning;
	private bool warning;

	public virtual void AddListenerOnConstraintWarning(Action<bool> onConstraintWarning){
		// Only one listener is kept; a later call replaces the earlier one.
		this.onConstraintWarning = onConstraintWarning;
		IConstraint c = InterfaceGOHelper.FindConstraint (constraint.gameObject, constraint.GetType ().ToString());
		c.AddListenerOnConstraintWarning (TriggrerListenerWarning);
	}

	public void TriggrerListenerWarning(bool warning){
		// warning starts false, so an initial false is not relayed. When no listener is set, the
		// stored state is not updated.
		if (this.warning != warning && onConstraintWarning != null) {
			this.warning = warning;
			onConstraintWarning (warning);
		}
	}
}
