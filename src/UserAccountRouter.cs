/*
 * Exposes UserAccount singleton calls for leaderboards, achievements, Google sign-in and sign-out
 * as parameterless component methods.
 */
using UnityEngine;

public class UserAccountRouter : MonoBehaviour {

	public void ShowLeaderboardUser(){
		UserAccount.Instance().ShowLeaderboardUser();
	}
	
	public void ShowAchievementsUser(){
		UserAccount.Instance().ShowAchievementsUser();
	}
	
	public void SignIn(){
		UserAccount.Instance().SignInGoogleUser();
	}
	
	public void SignOut(){
		UserAccount.Instance().SignOut();
	}
}
