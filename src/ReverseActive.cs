/*
 * Toggles this GameObject's own active flag on each call.
 */
using UnityEngine;

public class ReverseActive : MonoBehaviour {
	public void ExchangeActive(){
		this.gameObject.SetActive(!this.gameObject.activeSelf);
	}
}
