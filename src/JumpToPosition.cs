/*
 * Moves the object toward a target at a fixed speed each frame, optionally scaling it along a
 * parabola of the fraction of distance still left. On arrival it fires OnDestroy, plays a sound
 * and destroys itself. Start or Configure capture the target position and totalDistance once, so a
 * later move of transformTo is not followed.
 */
using UnityEngine;

public class JumpToPosition: MonoBehaviour
{
	
	/// <summary>
	/// Together with widht, this shapes the parabola in Y: the peak value is 0.8 at x = 0.55.
	/// </summary>
	public const float height = 0.8f;
	
	public const float widht = 1.1f;
	
	public AudioSource audioSourceBeforeDestroy;
	
	public AudioSource audioSourceOnEnable;

	public System.Action OnDestroy;
	
	public bool useTransform;
	
	public bool scaleEffect;
	
	public bool rotate;
	
	public float scaleDif;
	
	public Transform transformTo;
	
	public Vector3 toPosition;
	
	public float totalDistance;
	
	public float initialRotation;
	
	public float to;
	
	public float speed = 20f;

	/// <summary>
	/// Replaces any listener set earlier instead of adding to it.
	/// </summary>
	public void AddListener (System.Action OnDestroy)
	{
		this.OnDestroy = OnDestroy;
	}

	void Start ()
	{
		if (useTransform)
		{
			toPosition = transformTo.position;
		}
		
		
		totalDistance = Vector3.Distance(base.transform.position, toPosition);
		initialRotation = base.transform.position.z;
		to = 1f;
	}
	
	public void Configure (Transform transformTo)
	{
		useTransform = true;
		this.transformTo = transformTo;
		toPosition = transformTo.position;
		totalDistance = Vector3.Distance(base.transform.position, toPosition);
		to = 1f;
	}
	
	void Update ()   
	{
		base.transform.position = Vector3.MoveTowards(base.transform.position, toPosition, speed * Time.deltaTime);
		float distance = Vector3.Distance(base.transform.position, toPosition);
		// Remaining fraction: 1 at the start, 0 at the target; an object that starts at its target
		// has arrived.
		float remaining = totalDistance > 0f ? distance / totalDistance : 0f;
		// Y maps the fraction from about -0.01 at the start, up to 0.8 near halfway, down to -0.41
		// on arrival; scaleDif is added on top.
		float scale = Y(remaining, 1f);
		
		if (scaleEffect)
		{
			Vector3 localScale = base.transform.localScale;
			localScale.y = scale + scaleDif;
			localScale.x = scale + scaleDif;
			base.transform.localScale = localScale;
		}
		
		// Reads the z component of the local rotation quaternion and keeps spinning until it lies
		// within ±0.01.
		if (base.transform.localRotation.z > 0.01f || base.transform.localRotation.z < -0.01f)
		{
			
			base.transform.Rotate(Vector3.back * 300f * Time.deltaTime);
			Debug.Log("Rotate");
		}
		
		// Arrival means within 1% of the starting distance, for example 0.1 units out of 10.
		if (remaining < 0.01f)
		{
			
			if (OnDestroy != null)
			{
				OnDestroy();
			}
			
			PlaySound();
			Object.Destroy(base.gameObject);
			
		}
		
	}
	
	public float Y (float x, float fator)
	{
		x = Mathf.Clamp(x, 0f, 1f);
		// Clamps x to 0..1, then evaluates -(2x - 1.1)² + 0.8 times fator.
		return (-Mathf.Pow(x * 2f - widht, 2f) + height) * fator;
	}
	
	void PlaySound ()
	{
		if (audioSourceBeforeDestroy != null)
		{
			audioSourceBeforeDestroy.Play();
		}
		
	}
	
	public void Enable ()
	{
		// Re-enabling the component resumes Update, and the enable sound plays if one is assigned.
		enabled = true;
		if (audioSourceOnEnable != null)
		{
			audioSourceOnEnable.Play();
		}
		
	}
}
