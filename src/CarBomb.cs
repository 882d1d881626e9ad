/*
 * Counts a bomb car down once per second from the time given to Configure, starting one second
 * after Start, and stops the repeat when the counter reads exactly 0; the counter holds the
 * listener.
 */
using UnityEngine;
using System;
public class CarBomb : MonoBehaviour {
	public IntDecreaser intDecreaser;
	public int Seconds {
		get {
			return intDecreaser.Value;
		}
	}
	public Bomb bomb;

	void Start() {
		InvokeRepeating ("DecreaseTime", 1, 1);
	}

	void DecreaseTime() {
		intDecreaser.OnDecreaseEvent();
		if (intDecreaser.Value == 0) {
			CancelInvoke("DecreaseTime");
		}
	}

	public void Configure(int time) {
		bomb.Configure(time);
		intDecreaser.Configure (time);
	}

	public void AddListener(Action OnValueEqualsZero) {
		intDecreaser.AddListener (OnValueEqualsZero);
	}
}
