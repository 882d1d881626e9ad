/*
 * Slides the main, options, credits and exit-confirmation panels in and out by setting animator
 * triggers, and plays a sound on each move. currentMenu records which panel is centred, and each
 * transition does nothing unless the expected panel is showing, so out-of-order actions are
 * ignored. DoAction offers each action to a controller found by name first, and maps the
 * MAIN_SCENE_HIDE actions to transitions here.
 */
using UnityEngine;

public class RailMenuController : MonoBehaviour, IController {
	
	public Animator animatorMainMenu;
	public Animator animatorOptionsMenu;
	public Animator animatorCreditsMenu;
	public Animator animatorExitSureMenu;
	public AudioSource audioSource;
	
	public string controller;
	IController iController;

	/// <summary>
	/// Transitions used: MAIN to OPTIONS or EXIT_SURE and back, OPTIONS to CREDITS and back, and
	/// MAIN to NONE when the game starts.
	/// </summary>
	private enum Menu : int {NONE, MAIN, OPTIONS, EXIT_SURE, CREDITS}
	private Menu currentMenu;
	
	// Use this for initialization
	void Start () {
		iController = InterfaceGOHelper.FindController (controller);
		// Start centres the main menu, so currentMenu begins as MAIN.
		ShowMainMenu ();
	}
	
	public void ShowMainMenu () {
		currentMenu = Menu.MAIN;
		animatorMainMenu.SetTrigger("toCenter");  
		audioSource.Play ();
	}

	public void HideMainMenu() {
		if (currentMenu == Menu.MAIN) {
			// The main panel leaves to the right when the game starts but to the left when another
			// panel replaces it.
			animatorMainMenu.SetTrigger ("toRight");
			// NONE passes no guard, so no transition method acts again until ShowMainMenu runs,
			// which has no guard.
			currentMenu = Menu.NONE;
		} 
	}
	
	public void HideOptionsAndShowMainMenu () {
		if (currentMenu == Menu.OPTIONS) {
			animatorOptionsMenu.SetTrigger("toRight");  
			animatorMainMenu.SetTrigger("toCenter");
			currentMenu = Menu.MAIN;
			audioSource.Play ();
		} 
	}
	
	public void HideExitSureAndShowMainMenu () {
		if (currentMenu == Menu.EXIT_SURE) {
			animatorExitSureMenu.SetTrigger("toRight");  
			animatorMainMenu.SetTrigger("toCenter");
			currentMenu = Menu.MAIN;
			audioSource.Play ();
		} 
	}

	public void HideCreditsAndShowOptions () {
		if (currentMenu == Menu.CREDITS) {
			animatorCreditsMenu.SetTrigger("toRight");
			animatorOptionsMenu.SetTrigger("toCenter");
			currentMenu = Menu.OPTIONS;
			audioSource.Play ();
		} 
	}
	
	public void HideMenuAndShowOptionsMenu () {
		Debug.Log (currentMenu.ToString ());
		if (currentMenu == Menu.MAIN) {
			animatorMainMenu.SetTrigger("toLeft");  
			animatorOptionsMenu.SetTrigger("toCenter");
			currentMenu = Menu.OPTIONS;
			audioSource.Play ();
		} 
	}
	
	public void HideOptionsAndShowCreditsMenu () {
		if (currentMenu == Menu.OPTIONS) {
			animatorOptionsMenu.SetTrigger("toLeft");
			animatorCreditsMenu.SetTrigger("toCenter");
			currentMenu = Menu.CREDITS;
			audioSource.Play ();
		} 
	}

	public void HideMenuAndShowExitSureMenu () {
		Debug.Log (currentMenu.ToString ());
		if (currentMenu == Menu.MAIN) {
			animatorMainMenu.SetTrigger("toLeft");
			animatorExitSureMenu.SetTrigger("toCenter");
			currentMenu = Menu.EXIT_SURE;
			audioSource.Play ();
		} 
	}	

	public bool DoAction(ActionType action, object arg) {
		// Without a found controller nothing is handled, not even the menu transitions below.
		if (iController == null) {
			return false;
		}
		bool actionProcessed = iController.DoAction (action, arg);
		
		if (actionProcessed) {
			switch (action) {
			case ActionType.APP_START_GAME:
				// The main menu slides out only after the other controller has accepted the start
				// action.
				HideMainMenu ();
				break;

			default:
				break;
			}
		} else { 
			switch (action) {
			case ActionType.MAIN_SCENE_HIDE_MENU_AND_SHOW_OPTIONS:
				HideMenuAndShowOptionsMenu ();
				// These actions count as handled even when the guard inside the transition rejects
				// them.
				actionProcessed = true;
				break;
				
			case ActionType.MAIN_SCENE_HIDE_OPTIONS_AND_SHOW_MENU:
				HideOptionsAndShowMainMenu ();
				actionProcessed = true;
				break;
			
			case ActionType.MAIN_SCENE_HIDE_OPTIONS_AND_SHOW_CREDITS:
				HideOptionsAndShowCreditsMenu ();
				actionProcessed = true;
				break;

			case ActionType.MAIN_SCENE_HIDE_CREDITS_AND_SHOW_OPTIONS:
				HideCreditsAndShowOptions ();
				actionProcessed = true;
				break;

			case ActionType.MAIN_SCENE_HIDE_MENU_AND_SHOW_EXIT_SURE:
				HideMenuAndShowExitSureMenu();
				actionProcessed = true;
				break;

			case ActionType.MAIN_SCENE_HIDE_EXIT_SURE_AND_SHOW_MENU:
				HideExitSureAndShowMainMenu();
				actionProcessed = true;
				break;
				
			default:
				break;
			}
		}
		return actionProcessed;
    }

}
