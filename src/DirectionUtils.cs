/*
 * Static helpers that convert between swipe vectors, directions and rotation angles.
 */
using UnityEngine;
using System;
public class DirectionUtils {

	/// <summary>
	/// The 1 to 4 range (UP to LEFT) that MiniCar, Garage and QueueRoad draw random directions from.
	/// </summary>
	public const int DirectionMin = 1;
	public const int DirectionMax = 4;

	public static Direction Vector3ToDirection(Vector3 vector3) {
		// Equals compares components exactly, so only the four unit axis vectors map; (0.9, 0, 0)
		// gives NONE.
		if (vector3.Equals (Vector3.up)) {
			return Direction.UP;
		} else if (vector3.Equals (Vector3.right)) {
			return Direction.RIGHT;
		} else if (vector3.Equals (Vector3.down)) {
			return Direction.DOWN;
		} else if (vector3.Equals (Vector3.left)) {
			return Direction.LEFT;
		}

		return Direction.NONE;
	}

	/// <summary>
	/// Angles run counterclockwise from UP: LEFT is 90, DOWN 180, RIGHT 270, and each diagonal sits
	/// halfway, UP_LEFT at 45. Any other direction gives 0, same as UP.
	/// </summary>
	public static float DirectionToAngle(Direction direction) {
		if(direction == Direction.UP) {
			return 0f;
		} else if (direction == Direction.RIGHT) {
			return 270f;
		} else if (direction == Direction.DOWN) {
			return 180f;
		} else if (direction == Direction.LEFT) {
			return 90f;
		} else if (direction == Direction.UP_RIGHT) {
			return 315f;
		} else if (direction == Direction.UP_LEFT) {
			return 45f;
		} else if (direction == Direction.DOWN_RIGHT) {
			return 225;
		} else if (direction == Direction.DOWN_LEFT) {
			return 135;
		}

		return 0;
	}
}
