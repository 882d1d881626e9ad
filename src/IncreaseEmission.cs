/*
 * On each physics step, sets the emission rate to the whole seconds elapsed, so 7.9 s gives 7.
 */
using UnityEngine;

public class IncreaseEmission : MonoBehaviour {

	void FixedUpdate () {
        Debug.Log(Time.fixedTime);
        this.GetComponent<ParticleSystem>().emissionRate = (int)Time.fixedTime;
    }
}
