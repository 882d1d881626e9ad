/*
 * Implements the fade interface with an animated gate: FadeIn sets the "hide" trigger and FadeOut
 * sets "show". The callback overloads also play the close or open sound, store the callback and
 * call it after the current animator state's length times 1.05. The reset methods jump the local
 * position directly to hided or showed.
 */
using UnityEngine;

public class GateFadeScreen: MonoBehaviour, IFade
{
	public AudioSource audioSourceCloseGate;
	
	public AudioSource audioSourceOpenGate;
	
	public Animator animator;
	
	public Vector3 hided;
	
	public Vector3 showed;
	
	System.Action OnFadeInCompleteEvent;
	
	System.Action OnFadeOutCompleteEvent;
	
	public virtual void ResetToOut ()
	{
		this.gameObject.transform.localPosition = showed;
	}
	
	public virtual void ResetToIn ()
	{
		this.gameObject.transform.localPosition = hided;
	}
	
	public virtual void FadeIn ()
	{
	
		animator.SetTrigger("hide");
	}
	
	public virtual void FadeIn (System.Action OnFadeInCompleteEvent)
	{
		FadeIn();
		PlaySound(false);
		this.OnFadeInCompleteEvent = OnFadeInCompleteEvent;
		// Uses the state current at the moment of the call; a 2 s state gives a 2.1 s delay.
		AnimatorStateInfo currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
		Invoke("OnFadeInComplete", currentAnimatorStateInfo.length * 1.05f);
	}
	
	void OnFadeInComplete ()
	{
		if (OnFadeInCompleteEvent != null)
		{
			OnFadeInCompleteEvent();
		}
		
	}
	
	public virtual void FadeOut ()
	{
		animator.SetTrigger("show");
	}
	
	public virtual void FadeOut (System.Action OnFadeOutCompleteEvent)
	{
		FadeOut();
		PlaySound(true);
		this.OnFadeOutCompleteEvent = OnFadeOutCompleteEvent;
		AnimatorStateInfo currentAnimatorStateInfo = animator.GetCurrentAnimatorStateInfo(0);
		Invoke("OnFadeOutComplete", currentAnimatorStateInfo.length * 1.05f);
	}
	
	void OnFadeOutComplete ()
	{
		if (OnFadeOutCompleteEvent != null)
		{
			OnFadeOutCompleteEvent();
		}
		
	}
	
	void PlaySound (bool direction)
	{
		// true selects the open sound (used by FadeOut) and false the close sound (used by
		// FadeIn); an unassigned source is skipped.
		AudioSource audioSource = direction ? audioSourceOpenGate : audioSourceCloseGate;
		if (audioSource != null)
		{
			audioSource.Play();
		}
		
	}
}
