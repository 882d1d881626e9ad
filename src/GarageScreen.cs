/*
 * Turns Garage events into animator parameters. Each of the four listener types fires the hide
 * trigger together with its own change: a difficulty trigger for increases and decreases, or the
 * stopped bool for starting and stopping cars.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Garage screen.
/// </summary>
public class GarageScreen : MonoBehaviour {
	public List<WindowsController> symbols;
	public Garage garage;
	public Animator animator;

	void Start () {
		// The listeners are registered in Start, so Garage events raised before this runs are not
		// animated.
		garage.AddListener(Garage.ListenerType.DIFFICULTY_DECREASE, OnDifficultyDecrease);
		garage.AddListener(Garage.ListenerType.DIFFICULTY_INCREASE, OnDifficultyIncrease);
		garage.AddListener(Garage.ListenerType.STARTED, OnCarsStart);
		garage.AddListener(Garage.ListenerType.STOPPED, OnCarsStop);
	}

	public void OnDifficultyIncrease() {
		HideAndSetTrigger("difIncrease");
	}

	public void OnDifficultyDecrease() {
		HideAndSetTrigger("difDecrease");
	}

	public void OnCarsStart() {
		HideAndSetBool("stopped", false);
	}

	public void OnCarsStop() {
		HideAndSetBool("stopped", true);
	}

	void HideAndSetTrigger(string name) {
		animator.SetTrigger("hide");
		animator.SetTrigger(name);
	}

	void HideAndSetBool(string name, bool value) {
		animator.SetTrigger("hide");
		animator.SetBool(name, value);
	}
}
