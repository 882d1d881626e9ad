/*
 * A progress-bar star placed by its point goal; Win swaps in the won sprite and plays its sound.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	public SpriteRenderer spriteRenderer;
	public AudioSource audioSource;
	
	private int pointsObjective;
	private bool winned;
	
	public Sprite winnedStar;
	
	public int PointsObjective{
		get{
			return pointsObjective;
		}
	}
	
	public bool Winned{
		get{
			return winned;
		}
	}
	
	/// <summary>
	/// Reactivates the star and clears its won state, so it can be reused for another goal.
	/// </summary>
	public void Configure(int pointsObjective, int endObjetive){
		gameObject.SetActive(true);
		this.pointsObjective = pointsObjective;
		winned = false;
		SetPosition(pointsObjective, endObjetive);
	}
	
	private void SetPosition(int pointsObjective, int endObjetive){
		// The goal's share of the final goal, shifted by -0.5: 300 of 600 gives y 0 and 600 of 600
		// gives 0.5.
		float y = (((float)pointsObjective) / ((float)endObjetive))-0.5f;
		Vector3 position = transform.localPosition;
		position.y = y;
		transform.localPosition = position;
	}
	
	public void Win(){
		winned = true;
		spriteRenderer.sprite = winnedStar;
		if(audioSource != null){
			audioSource.Play();
		}
	}
}
