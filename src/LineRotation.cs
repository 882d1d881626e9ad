/*
 * Stores a path whose points each carry an angle, appended one at a time and mirrored into a
 * LineRenderer. GetPositonRotation returns a copy of a point. With loop on, out-of-range indices
 * wrap and each lap is shifted by difference. With loop off they are clamped to the first or last
 * point.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LineRotation : MonoBehaviour {
    public LineRenderer line;
    public List<PositionRotation>  positions;
    public float Y;
    public int path;

    public bool loop = true;

    /// <summary>
    /// Fixed shift of 6 units along x for each lap when looping.
    /// </summary>
    Vector3 difference = new Vector3(6F, 0F, 0F);

    [System.Serializable]
    public class PositionRotation
    {
        public Vector3 position ;
        public float angle;

        public PositionRotation(Vector3 position, float angle)
        {
            this.position = position;
            this.angle = angle;
        }

        /// <summary>
        /// Copying lets GetPositonRotation shift the position without changing the stored entry.
        /// </summary>
        public PositionRotation(PositionRotation pR) : this(pR.position, pR.angle)
        {

        }
    }


    void Start()
    {

    }

    public void CleanPath()
    {
        positions = new List<PositionRotation>();
        line.SetVertexCount(0);
    }

    /// <summary>
    /// Appends at the end. The renderer must already have room for this index, so call
    /// SetVertexCount with the final count first and then add points in order.
    /// </summary>
    public void SetPosition(Vector3 position, float angle)
    {
        int index = positions.Count;
        positions.Insert(index, new PositionRotation(position, angle));
        line.SetPosition(index, position);
    }

    public void SetVertexCount(int count)
    {
        positions = new List<PositionRotation>();
        line.SetVertexCount(count);
    }

    public int GetVertexCount()
    {
        return positions.Count;
    }

    public PositionRotation GetPositonRotation(int index)
    {
        int n = 0;
        int m = 0;
        if(loop)
        {
            // Floored, so negative indices wrap to the end of the previous lap.
            n = Mathf.FloorToInt(index / (float)positions.Count);
            // Example with 5 positions: index 12 gives n 2 and m 2, and index -2 gives n -1 and m
            // 3.
            m = index - n * positions.Count;
        } else
        {
            // Without looping, n stays 0, so there is no shift: index -4 returns the first point
            // and 99 the last.
            m = Mathf.Clamp(index, 0, positions.Count - 1);
        }

        PositionRotation pR = new PositionRotation(positions[m]);
        pR.position += difference * n;

        return pR;
    }

}
