/*
 * Plain data for a queue road layout: an origin position and a list of parts, each with a
 * position, a rect flag and an angle.
 */
using System.Collections.Generic;
using UnityEngine;

public class QueueRoadLevel {
	public Vector3 zeroPosition;
	public IList<QueueRoadLevelPart> roadParts;
}

public class QueueRoadLevelPart
{
	public Vector3 position;
	public bool rect;
	public float angle;

	public QueueRoadLevelPart (Vector3 position, bool rect, float angle) {
		this.position = position;
		this.rect = rect;
		this.angle = angle;
	}
}
