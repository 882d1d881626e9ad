/*
 * Plays a green or red reveal animation with an optional sound and passes the animation's
 * completion on to one listener.
 */
using UnityEngine;
using System;

public class PreEndGameWindows : MonoBehaviour {

	public Animator animator;
	public AudioSource audioSource;
	
	private Action OnAnimationCompleteListener;

	public void ShowGreen () {
		animator.SetTrigger("green");
		animator.SetTrigger("show");
		PlaySound();
	}

	public void ShowRed() {
		animator.SetTrigger("red");
		animator.SetTrigger("show");
		PlaySound();
	}
	
	private void PlaySound() {
		if(audioSource != null) {
			audioSource.Play();
		}
	}
	
	public void Show(bool green) {
		if(green) {
			ShowGreen();
		} else {
			ShowRed();
		}
	}
	
	public void AddListener(Action OnAnimationCompleteListener) {
		this.OnAnimationCompleteListener = OnAnimationCompleteListener;
	}
	
	/// <summary>
	/// Called from outside when the animation finishes; only the last listener given to AddListener
	/// runs.
	/// </summary>
	public void OnAnimationComplete() {
		if(OnAnimationCompleteListener != null) {
			OnAnimationCompleteListener();
		}
	}
}
