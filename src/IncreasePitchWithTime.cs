/*
 * From half a second after Start, adds pitchValue to the pitch every half second, clamped between
 * minPitch and maxPitch.
 */
using UnityEngine;

public class IncreasePitchWithTime : MonoBehaviour
{
    public AudioSource audioSource;
    public float pitchValue;
    public float minPitch;
    public float maxPitch;

    void Start()
    {
		// The string must match the method's name, or the repeat silently calls nothing.
		InvokeRepeating("IncreasePitch", 0.5f, 0.5f);
    }

    public void IncreasePitch()
    {
        audioSource.pitch = Mathf.Clamp(audioSource.pitch + pitchValue, minPitch, maxPitch);
    }
}
