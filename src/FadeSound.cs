/*
 * Fades an AudioSource in and out with a three-state machine that FixedUpdate advances one step
 * per tick. FadeIn waits delay before RealFadeIn enters FADING_IN at volume 0; each step then
 * starts playback if needed and raises the volume toward maxVolume. FadeOut switches only from
 * FADING_IN, and the volume drops until it reaches 0.1 or below, when the sound stops and the
 * state returns to STOPPED.
 */
using UnityEngine;

public class FadeSound: MonoBehaviour, IFade
{
	enum FadeStateSound
	{
		STOPPED,
		FADING_IN,
		FADING_OUT
	}

	public AudioSource audioSource;
	
	public float maxVolume;
	
	public float delay;
	
	FadeStateSound fadeState;
	
	public float fadeSpeed = 1f;
	
	public AudioClip AudioClip
	{
		set
		{
			// Writes the clip of the AudioSource on this GameObject, which need not be the one in
			// the audioSource field.
			base.GetComponent<AudioSource>().clip = value;
		}
		
	}
	
	void Awake ()
	{
		fadeState = FadeStateSound.STOPPED;
	}
	
	void FixedUpdate ()
	{
		
		if (fadeState == FadeStateSound.FADING_IN)
		{
			OneStepFadeIn();
		}else{
			if (fadeState == FadeStateSound.FADING_OUT)
			{
				OneStepFadeOut();
			}
			
		}
		
	}
	
	public void FadeIn (float delay)
	{
		// The parameterless FadeIn adds its own delay, so FadeIn(1) with delay 0.5 starts fading
		// after 1.5 s.
		Invoke("FadeIn", delay);
	}
	
	public void FadeIn ()
	{
		Invoke("RealFadeIn", delay);
	}
	
	public void RealFadeIn ()
	{
		// Repeated calls during a fade-in do not reset the volume to zero.
		if (fadeState != FadeStateSound.FADING_IN)
		{
			fadeState = FadeStateSound.FADING_IN;
			audioSource.volume = 0f;
		}
		
	}
	
	public virtual void FadeOut ()
	{
		if (fadeState == FadeStateSound.FADING_IN)
		{
			fadeState = FadeStateSound.FADING_OUT;
		}
		
	}
	
	public virtual void FadeIn (System.Action OnFadeInCompleteEvent)
	{
	}
	
	public virtual void FadeOut (System.Action OnFadeOutCompleteEvent)
	{
	}
	
	public virtual void ResetToOut ()
	{
		audioSource.volume = 0f;
		// Because the volume is already 0, the next fade-out step stops the sound.
		fadeState = FadeStateSound.FADING_OUT;
	}
	
	public virtual void ResetToIn ()
	{
		audioSource.volume = 1f;
		fadeState = FadeStateSound.FADING_IN;
	}
	
	public void StopSound ()
	{
		audioSource.Stop();
		fadeState = FadeStateSound.STOPPED;
	}
	
	void OneStepFadeIn ()
	{
		if (!audioSource.isPlaying)
		{
			audioSource.Play();
		}
		
		if (audioSource.volume < maxVolume)
		{
			// The volume can pass maxVolume by up to one step before rising stops.
			audioSource.volume += fadeSpeed * Time.deltaTime;
		}
		
	}
	
	void OneStepFadeOut ()
	{
		if (audioSource.volume > 0.1f)
		{
			audioSource.volume -= fadeSpeed * Time.deltaTime;
		}else{
			StopSound();
		}
		
	}
}
