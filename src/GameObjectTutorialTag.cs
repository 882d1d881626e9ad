/*
 * Tags for six kinds of constraint, with implicit values starting at zero.
 */
using UnityEngine;

public enum GameObjectTutorialTag{
	TIME_CONSTRAINT,
	BAD_MOVE_CONSTRAINT,
	ANTI_PARK_CONSTRAINT,
	POINT_DECREASE_TIME_CONSTRAINT,
	BOMB_CAR_CONSTRAINT,
	DIFFICULTY_CONSTRAINT
}
