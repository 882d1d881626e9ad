/*
 * Keeps one persistent account object that signs the player into Google Play Games, tells
 * listeners about sign-in changes and forwards level results to local and remote records. Awake
 * keeps the first instance across scene loads and destroys later ones. Start activates the
 * platform, tries an automatic sign-in, then polls the authentication state every half second and
 * raises SIGNEVENT when it changes. Automatic sign-in is remembered in PlayerPrefs, and listeners
 * are cleared on each level load, so each scene must subscribe again.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class UserAccount : MonoBehaviour, IController {

	static UserAccount userAccount;
	/// <summary>
	/// Set after the first successful authentication and never reset, so later Authenticate calls
	/// skip the platform.
	/// </summary>
	static bool loggedOneTime;

	public bool allowAutoSignIn = true;

	static string AUTO_SIGN_IN = "AUTO_SIGN_IN";

	/// <summary>
	/// Kind of the last attempt that reached Authenticate; decides whether a repeated attempt
	/// raises AUTHETICATION_FAILED_APP_PHOTO_BUG.
	/// </summary>
	SignInType type;

	public static UserAccount Instance(){
		return userAccount;
	}

	public enum SignInType : int {USER, AUTO}

	public enum ListenerEvent : int {SIGNEVENT, SIGN_IN_USER_CANCELED, AUTHETICATION_FAILED_GOOGLE, AUTHETICATION_FAILED_APP_PHOTO_BUG}

	ListenersGroupsTrigger<ListenerEvent> listeners;
	
	/// <summary>
	/// Authentication state seen by the previous poll; it starts false, so a user already signed in
	/// at the first poll produces one SIGNEVENT.
	/// </summary>
	bool signin;
	
	void Awake () {
		if (userAccount == null) {
			userAccount = this;
			DontDestroyOnLoad (gameObject);
		} else if (userAccount != this) {
			Destroy (gameObject);
		}
    }
    
    // Use this for initialization
    void Start () {
		PlayGamesPlatform.Activate ();
		SignInGoogle (SignInType.AUTO);
		InvokeRepeating("CheckIfSignStateChange",0.5f,0.5f); 
	}

	static void DisableAutoSignIn() {
		PlayerPrefs.SetInt (AUTO_SIGN_IN, 0);
	}

	static void EnableAutoSignIn(){
		PlayerPrefs.SetInt (AUTO_SIGN_IN, 1);
	}

	static bool IsAutoSignInAtive() {
		// An unset key counts as enabled, so the first launch tries automatic sign-in.
		if (!PlayerPrefs.HasKey (AUTO_SIGN_IN)) {
			return true;
		}
			
		return PlayerPrefs .GetInt(AUTO_SIGN_IN) == 1;
	}

	void SignInGoogle(SignInType type){
		if (Social.localUser.authenticated) {
			return;
        }
        
        if (type == SignInType.USER) {
			this.type = type;
			        
			Authenticate (delegate (bool success) {
				if (success) {
					// A successful user sign-in turns automatic sign-in back on, while a failed
					// automatic attempt below turns it off.
					EnableAutoSignIn();
				}
			});
        } else if (type == SignInType.AUTO) {
			// The inspector flag blocks only automatic attempts; a user-requested sign-in still
			// proceeds.
			if (!allowAutoSignIn)
				return;

			if (IsAutoSignInAtive()) {
				this.type = type;

				Authenticate (delegate (bool success) {
					if (!success)
						DisableAutoSignIn();
				});
			}
		}
	}

	void Authenticate(System.Action<bool> callback){

		// Once a session has authenticated, the platform is not asked again; a user-requested
		// retry raises AUTHETICATION_FAILED_APP_PHOTO_BUG instead, and the callback is not called.
		if(loggedOneTime) {
			if (type == SignInType.USER) {
				TriggrerListener (ListenerEvent.AUTHETICATION_FAILED_APP_PHOTO_BUG);
			}
			return;
		}

		Social.localUser.Authenticate ((bool success) => {
			// The caller's callback runs before the success or failure handling.
			callback(success);

			if (success) {
				OnAuthenticate ();
			} else {
				OnFailedAuthenticate ();
			}
        } );
    }

	void OnAuthenticate(){
		loggedOneTime = true;
		// Copies the platform user name and id into the local user data before listeners hear
		// SIGNEVENT.
		LUserLogic.Instance ().AutheticateLocal (Social.localUser.userName, Social.localUser.id);
		TriggrerListener (ListenerEvent.SIGNEVENT);
	}

	void OnFailedAuthenticate(){
		Debug.Log ("OnFailedAuthenticate");
		TriggrerListener (ListenerEvent.AUTHETICATION_FAILED_GOOGLE);
	}

	public void SignInGoogleUser(){
		SignInGoogle (SignInType.USER);
	}

	public void SignOut(){
		if (Social.localUser.authenticated) {
			((GooglePlayGames.PlayGamesPlatform) Social.Active).SignOut ();
			// Sign-out also disables automatic sign-in, so later starts stay signed out until the
			// user signs in.
			DisableAutoSignIn ();
			TriggrerListener (ListenerEvent.SIGNEVENT);
		}
	}

	public bool DoAction(ActionType action, object arg){
		bool actionProcessed = false;
		switch (action) {
		case ActionType.GPGS_LOGIN:
			SignInGoogle(SignInType.USER);
			break;
		case ActionType.GPGS_SHOW_LEADERBOARD:
			ShowLeaderboard(SignInType.USER);
			break;
		case ActionType.GPGS_SHOW_ACHIEVEMENTS:
			ShowAchievements(SignInType.USER);
			break;
		default:
			break;
		}
		return actionProcessed;
    }

    public bool DoAction(ActionType action) {
        return DoAction(action, null);
    }

    public void Report(LevelPlayed gamePlayed, out Dictionary<int, BonusToolLUser> bonusToolsWinned){

		// Local records are updated first, so the star and point totals sent to the platform
		// include this level.
		LUserLogic.Instance ().ReportLevelPlayed (gamePlayed, out bonusToolsWinned);

		int starsWinnedTotal = LUserLogic.GetTotalStarsWinned ();
		int totalPoints = LUserLogic.GetTotalPoints ();
		RemoteUser.ReportLevelPlayed (gamePlayed, starsWinnedTotal, totalPoints);
	}

	public void ShowLeaderboardUser() {
		ShowLeaderboard (SignInType.USER);
	}

	public void ShowAchievementsUser() {
		ShowAchievements (SignInType.USER);
	}

	public void ShowLeaderboard(SignInType type){
		Debug.Log ("Authenticated:" + Social.localUser.authenticated);
		if(!Social.localUser.authenticated) {
			// The screen call does not wait for the sign-in callback; it opens only if the user is
			// already authenticated when it runs.
			SignInGoogle(type);
		}
		RemoteUser.ShowLeaderboardUITotalPoints ();
	}

	public void ShowAchievements(SignInType type) {
		Debug.Log ("Authenticated:" + Social.localUser.authenticated);
		if(!Social.localUser.authenticated) {
			SignInGoogle(type);
		}
		RemoteUser.ShowAchievementsUI ();
	}

	public void AddListener(ListenerEvent key, System.Action listener){
		if (listeners == null) {
			listeners = new ListenersGroupsTrigger<ListenerEvent>();
		}
		listeners.AddListener (key, listener);
	}

	public void TriggrerListener(ListenerEvent key) {
		if (listeners != null) {
			listeners.TriggerListeners (key);
		}
	}

	public void ShowRestartAlertDialog() {
	}

	void CheckIfSignStateChange(){
		bool sign = signin;
		signin = Social.localUser.authenticated;

		if (sign != signin) {
			Debug.Log ("SignEvent - Detected On Repeating Method");
			TriggrerListener (ListenerEvent.SIGNEVENT);
		}
	}

	void OnLevelWasLoaded(int level) {
		// Dropping the whole group means callbacks registered by the previous scene's objects are
		// no longer called after a load.
		listeners = null;
	}



	
}
