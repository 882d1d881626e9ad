/*
 * Unless the hide-tutorials setting is on, creates one tutorial window per constraint flagged for
 * a tutorial, and later shows or closes all of them together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TutorialManager : MonoBehaviour {

	public GameObject windowsTutorialPrefab;

	private List<WindowsTutorial> windows;
	
	public void Configure(IList<Level.Constraint> constraints) {
		if(LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.HIDE_TUTORIALS)) {
			return;
		}
		
		windows = new List<WindowsTutorial>();
		foreach(Level.Constraint constraint in constraints) {
			if(constraint.Tutorial) {
				GameObject gameObject = (GameObject) Instantiate(windowsTutorialPrefab);
				WindowsTutorial windowsTutorial = gameObject.GetComponent<WindowsTutorial>();
				windowsTutorial.Configure(constraint);
				
				windows.Add(windowsTutorial);
			}
		}
	}
	
	public void ShowTutorials() {
		DoActionOnWindows(ActionType.WINDOWS_SHOW);
	}
	
	public void HideTutorials() {
		DoActionOnWindows(ActionType.WINDOWS_CLOSE);
	}
	
	private void DoActionOnWindows(ActionType actionType) {
		// The list stays null when tutorials are hidden, so showing and hiding then do nothing.
		// With no flagged constraints it is empty.
		if(windows == null) {
			return;
		}
		foreach(WindowsTutorial windowsTutorial in windows) {
			windowsTutorial.windowsController.DoAction(actionType, null);
		}
	}
}
