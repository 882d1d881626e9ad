/*
 * Controls a particle emission rate that starts at zero on Awake and changes only when requested.
 */
using UnityEngine;

public class LimitEffect : MonoBehaviour {

	void Awake () {
        this.GetComponent<ParticleSystem>().emissionRate = 0;
    }

    public void ChangeEmission(float percentage)
    {
        float newValue = percentage;
        // Values of -1 or lower are ignored and keep the current rate; any other value is used
        // as-is, with no percentage scaling.
        if (newValue > -1) { 
            this.GetComponent<ParticleSystem>().emissionRate = newValue;
        }
    }

    public void ChangeEmissionToZero()
    {
        this.GetComponent<ParticleSystem>().emissionRate = 0;
    }
}
