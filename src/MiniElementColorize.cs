/*
 * Moves the effect to a fixed local position and tints its particles with the colour listed for a
 * direction, logging a message when the direction has no entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniElementColorize : MonoBehaviour {

    public ParticleSystem ps;
    public List<DirectionColor> colours;
    public Vector3 lp;

    public void Configure(Direction direction)
    {
        transform.localPosition = lp;
        DirectionColor directionColor = DirectionColor.GetDirectionColorByDirection(direction, colours);
        if (directionColor != null)
        {
            ps.startColor = directionColor.color;
        }
        else
        {
            Debug.Log("Direction not found");
        }
    }
}
