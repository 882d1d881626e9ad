/*
 * Removes this game object time seconds after the component starts.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
	public float time;

	void Start()
	{
		Destroy(gameObject, time);
	}
}
