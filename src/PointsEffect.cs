/*
 * Counts a displayed number up to finalPoints, writing texts.Text on each InvokeRepeating tick
 * every deltaTime seconds. When the count equals finalPoints, it cancels the ticks and calls the
 * listener. The step is finalPoints divided by the number of ticks in effectTime, and at least 1.
 */
using UnityEngine;

public class PointsEffect: MonoBehaviour
{
	
	public Texts texts;
	
	public float deltaTime;
	
	public float effectTime;
	
	int atualPoints;
	
	public int finalPoints;
	
	int difference;
	
	System.Action onEffectEndListener;
	
	public void Configure (int finalPoints)
	{
		this.finalPoints = finalPoints;
		// finalPoints 1000, effectTime 2 and deltaTime 0.05 give 40 ticks of 25 each.
		this.difference = Mathf.Max((int)(finalPoints / (effectTime / deltaTime)), 1);
	}
	
	void IncreasePoints ()
	{
		
		// Zero final points show 0 and end at the first tick.
		if (finalPoints >= 0)
		{
			// The clamp keeps the last step from overshooting, so the equality check in
			// CheckIfIsEffectEnd is reached.
			this.atualPoints = Mathf.Clamp(atualPoints + difference, 0, finalPoints);
			UpdateGO();
			CheckIfIsEffectEnd();
		}
		
	}
	
	void CheckIfIsEffectEnd ()
	{
		if (atualPoints == finalPoints)
		{
			
			CancelInvoke("IncreasePoints");
			if (onEffectEndListener != null)
			{
				onEffectEndListener();
			}
			
		}
		
	}
	
	void UpdateGO ()
	{
		texts.Text = atualPoints.ToString();
	}
	
	public void DoEffect (float effectTime)
	{
		// Recomputes the step from this call's duration, overriding Configure's; finalPoints must
		// already be set.
		difference = Mathf.Max((int)(finalPoints / (effectTime / deltaTime)), 1);
		InvokeRepeating("IncreasePoints", deltaTime, deltaTime);
	}
	
	public void AddListener (System.Action onEffectEndListener)
	{
		this.onEffectEndListener = onEffectEndListener;
	}
}
