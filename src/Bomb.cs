/*
 * Speeds up the bomb animation as the carBomb countdown falls.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
	public Animator animator;
	
	public IntDecreaser carBomb;
	
	void Start () 
	{
		carBomb.AddListener(Configure);
	}
	
	public void Configure(int timeLeft)
	{
		// Speed is 5 / timeLeft: 10 seconds left gives 0.5, 1 second gives 5.
		animator.speed = (1f / timeLeft)*5;
	}
}
