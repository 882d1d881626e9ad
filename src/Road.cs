/*
 * A lane that doubles the points of cars sent along it while active. Activate pushes the end time
 * out on every call but plays the activation animation only once. Update switches the lane off
 * after the end time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Road : MonoBehaviour {
	private const int POINTS_MUL_FACTOR = 2;
	public SpriteRenderer spriteRendererAtive;
	public Animator animator;
	public Direction direction;
	public bool activate = false;
	public float desactivateTime;

	public void Update() {
		if (activate) {
			if (Time.time > desactivateTime) {
				Desactivate();
			}
		}
	}

	public void Activate(float time) {
		desactivateTime = Time.time + time;
		if (!activate) {
			animator.SetTrigger("ative");
			activate = true;
		}
	}
	
	private void Desactivate() {
		desactivateTime = 0;
		activate = false;
		spriteRendererAtive.enabled = false;
		animator.SetTrigger("desative");
	}

	public float CalculatePoints(float points) {
		// While active, 30 points become 60; otherwise points pass through unchanged.
		return activate ? points * POINTS_MUL_FACTOR : points;
	}

	public bool IsRightDirection(Direction direction) {
		return this.direction == direction;
	}

	public static Road GetRoadByDirection(Direction direction, IEnumerable<Road> roads) {
		// The road is matched by the value of its "direction" field.
		return IEnumerableSearch.GetObjectByFieldValue<Road>(direction, roads, "direction");
	}
}
