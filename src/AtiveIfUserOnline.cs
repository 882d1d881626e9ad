/*
 * Hides its GameObject at Start unless the local Social user is authenticated.
 */
using UnityEngine;

public class AtiveIfUserOnline : MonoBehaviour {

	void Start () {
		this.gameObject.SetActive(Social.localUser.authenticated);
	}
}
