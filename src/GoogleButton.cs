/*
 * Unity component that holds a UserAccount reference and exposes public sign-in and sign-out
 * methods.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;

public class GoogleButton : MonoBehaviour {
	
	public UserAccount userAccount;

	void Start () {
	}

	public void OnSignIn() {
	}

	public void OnSignOut() {
	}

}
