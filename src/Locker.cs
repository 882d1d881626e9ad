/*
 * Plays the unlock animation and sound, each only if assigned, and hides or shows the lock sprite
 * through the write-only Show property.
 */
using UnityEngine;

public class Locker : MonoBehaviour {

	public SpriteRenderer spriteRenderer;

	public Animator animator;

	public AudioSource audioSourceUnlock;

	public void DoEffect()
	{
		if (animator) {
			animator.SetTrigger("unlock");
		}
		if (audioSourceUnlock) {
			audioSourceUnlock.Play();
		}
	}

	public bool Show
	{
		set
		{
			spriteRenderer.enabled = value;
		}
	}

}
