/*
 * Tracks one star goal. Configure activates it with a points objective and clears the won state;
 * Win marks it won, swaps to the won sprite and plays the optional sound.
 */
using UnityEngine;

public class BossStars : MonoBehaviour {
	
	public SpriteRenderer spriteRenderer;
	
	public AudioSource audioSource;
	
	int pointsObjective;
	
	bool winned;
	
	public Sprite winnedStar;
	
	public int PointsObjective
	{
		get{
			return this.pointsObjective;
		}
	}
	
	public bool Winned
	{
		get{
			return this.winned;
		}
	}
	
	public int WinnedStars
	{
		get{
			// Winning this goal counts as three stars; otherwise it counts as none.
			return this.winned ? 3 : 0;
		}
	}
	
	public void Configure(int pointsObjective, int endObjetive)
	{
		this.gameObject.SetActive(true);
        this.pointsObjective = pointsObjective;
		this.winned = false;
	}
	
	public void Win()
	{
		this.winned = true;
		this.spriteRenderer.sprite = this.winnedStar;
		if(this.audioSource != null)
		{
			this.audioSource.Play();
		}
	}
}
