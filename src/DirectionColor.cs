/*
 * Pairs a direction with a colour, and looks up the list entry whose direction field equals the
 * given direction.
 */
using System.Collections.Generic;

[System.Serializable]
public class DirectionColor
{
	public Direction direction;
	public UnityEngine.Color color;
	
	public static DirectionColor GetDirectionColorByDirection(Direction direction, IEnumerable<DirectionColor> colours) {
		return IEnumerableSearch.GetObjectByFieldValue<DirectionColor>(direction, colours, "direction");
	}
}
