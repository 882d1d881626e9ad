/*
 * Drives an object along a Line one vertex at a time. It starts on vertex 0 and heads for vertex
 * 1. While travelling it turns gradually toward its target, and only the z rotation is kept.
 * Because Line.GetPosition wraps past the last vertex with an offset, the index can keep growing
 * and the path keeps going.
 */
using UnityEngine;
using System;

public class FollowLine : MonoBehaviour
{
    #region Fields for the public
    public Line line;
	public float translationSpeed;
	public float rotateSpeed;
	#endregion
	#region Fields for the private
	private int lap = 0;
    private int atual;
    private bool reachEnd = false;
    #endregion
    #region Messages
    void Start()
	{
        // Index of the vertex currently being approached.
        atual = 1;
        transform.position = line.GetPosition(0);
    }
    void Update()
	{
        if (reachEnd)
        {
            return;
        }
        Vector3 moveToNextPoint = line.GetPosition(atual);
        transform.position = Vector3.MoveTowards(transform.position, moveToNextPoint, translationSpeed * Time.deltaTime);

        // Exact equality works because MoveTowards returns the target itself once it is within one
        // step.
        if (transform.position.Equals(moveToNextPoint))
        {
            atual++;
        }
        else
        {
            // The target angle is the angle of the vector from the target back to the object, plus
            // 90 degrees, turned about the z axis.
            Vector3 direction = transform.position - moveToNextPoint;
            float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            Quaternion qTo = Quaternion.AngleAxis(angle + 90, Vector3.forward);
            // The turn step grows with both rotateSpeed and translationSpeed, so faster cars also
            // turn faster.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, qTo, rotateSpeed * translationSpeed * Time.deltaTime);
            // Keeps only the z and w components so the rotation stays about the z axis.
            transform.rotation = new Quaternion(0, 0, transform.rotation.z, transform.rotation.w);
        }
    }
    #endregion
}
