/*
 * Each time the tracked transform enters a new tile of width sizeX whose index parity matches
 * onPair, moves this object to the start of the following tile. It moves forward only.
 */
using UnityEngine;

public class UpdatePosition : MonoBehaviour {

	public float initialX = 0;

	public float sizeX = 0;

	public Transform atual;

	public bool onPair;

	private float fator;

	void Awake(){
		fator = 0;
	}

	void Update() {
		// With initialX 0 and sizeX 10, atual at x 25 gives index 2; an instance with onPair true
		// moves to x 30.
		float valor = Mathf.Floor((atual.position.x - initialX) / sizeX);
		// fator starts at 0, so index 0 never triggers, and an index at or below the last one is
		// ignored.
		if(isPar(valor) == onPair && valor > fator) {
			fator = valor;
			transform.position = new Vector3 (initialX + sizeX * (fator + 1), transform.position.y, transform.position.z);
		}
	}

	private bool isPar(float number) {
		if(number % 2 == 0) {
			return true;
		}
		return false;
	}
}
