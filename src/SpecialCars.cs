/*
 * Counts special cars slid against a target equal to the length of the configured array, showing
 * "current/total" on a TextMesh. The object hides itself in Awake until Configure shows it. The
 * listener is invoked whenever the count equals the target.
 */
using System;
using UnityEngine;

public class SpecialCars : MonoBehaviour {
	public TextMesh text;
	public Spawner spawner;

	private int endObjetive;
	private int atualObjetive;

	private Action onObjetiveReached;
	void Awake () {
		gameObject.SetActive(false);
	}

	void Start () {

	}

	public void Configure (int[] cars) {
		endObjetive = cars.Length;
		gameObject.SetActive(true);
		UpdateTextGO ();
	}

	public void AddListener (Action onObjetiveReached) {
		this.onObjetiveReached = onObjetiveReached;
	}

	public void OnSpecialCarSlided () {
		IncrementObjetive ();
	}

	public void IncrementObjetive () {
		// The clamp keeps the count at the target. Further slides leave it there and invoke the
		// listener again.
		atualObjetive = Mathf.Clamp(atualObjetive + 1, 0, endObjetive);
		UpdateTextGO ();

		CheckIfObjetiveWasReached ();
	}

	private void CheckIfObjetiveWasReached () {
		if (onObjetiveReached != null && endObjetive == atualObjetive) {
			onObjetiveReached ();
		}
	}

	private void UpdateTextGO () {
		text.text = atualObjetive + "/" + endObjetive;
	}
}
