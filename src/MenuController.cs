/*
 * Forwards menu actions to a controller found by name and translates the main-scene menu actions
 * into the ActionType values set in the inspector. The named controller gets first chance at every
 * action. Only when it declines does the switch map an action, say MAIN_SCENE_SHOW_OPTIONS to
 * OnShowOptions, and send the mapped action to that same controller.
 */
using UnityEngine;

public class MenuController : MonoBehaviour, IController {
	public string controller;
	private IController iController;

	public ActionType OnShowMenu;
	public ActionType OnShowOptions;
	public ActionType OnShowLeaderboard;
	public ActionType OnShowCredits;
	public ActionType OnShowExitSure;
	public ActionType OnBack;

	// Use this for initialization
	void Start () {
		// Lookup happens once in Start; until then, or if nothing is found, DoAction returns false
		// for every action.
		iController = InterfaceGOHelper.FindController (controller);
	}

	public bool DoAction(ActionType action, object arg) {
		if (iController == null) {
			return false;
		}
		bool actionProcessed = iController.DoAction (action, arg);
		
		if (actionProcessed)
			return true;
		
		switch (action) {
		case ActionType.MAIN_SCENE_SHOW_MAIN_MENU:
			// The result of the mapped call is ignored; the original action counts as handled
			// either way.
			iController.DoAction(OnShowMenu, arg);
			actionProcessed = true;
			break;

		case ActionType.MAIN_SCENE_SHOW_OPTIONS:
			iController.DoAction(OnShowOptions, arg);
			actionProcessed = true;
			break;

		case ActionType.MAIN_SCENE_SHOW_LEADERBOARD:
			iController.DoAction(OnShowLeaderboard, arg);
			actionProcessed = true;
			break;
			
		case ActionType.MAIN_SCENE_SHOW_CREDITS:
			iController.DoAction(OnShowCredits, arg);
			actionProcessed = true;
			break;

		case ActionType.MAIN_SCENE_SHOW_EXIT_SURE:
			iController.DoAction(OnShowExitSure, arg);
			actionProcessed = true;
			break;

		case ActionType.MAIN_SCENE_BACK:
			iController.DoAction(OnBack, arg);
			actionProcessed = true;
			break;
			
		default:
			break;
		}
		
		return actionProcessed;
    }

}
