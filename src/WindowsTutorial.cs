/*
 * Sets up one tutorial window for a constraint. It finds the entry matching the constraint's kind,
 * attaches the window under the tagged parent object at the stored offset, fills in the localized
 * text and can mirror the background.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindowsTutorial : MonoBehaviour {

	public WindowsController windowsController;
	public List<WindowsTutorialInfo> tutorialsInfo;
	public Texts texts;
	public Transform back;
	
	[System.Serializable]
	public class WindowsTutorialInfo{
		public Level.Constraint.ConstraintKind type;
		public MultiLanguageSupport.WordKey wordKey;
		public bool useConstraintAsArgOnWordKey;
		public GameObjectTutorialTag parentTag;
		public Vector3 localPosition;
		public bool invert;
	}

    public void Configure(Level.Constraint constraint) {
		WindowsTutorialInfo windowTutorialInfo = GetWordKeyByConstraintType(constraint.ConstraintType);
		if(windowTutorialInfo != null) {
			GameObject parent = GameObject.FindWithTag(windowTutorialInfo.parentTag.ToString());
			if(parent != null) {
				string text = MultiLanguageSupport.Instance().GetWordArg(windowTutorialInfo.wordKey, constraint.Value, windowTutorialInfo.useConstraintAsArgOnWordKey);
				texts.Text = text;
				transform.parent = parent.transform;
				transform.localPosition = windowTutorialInfo.localPosition;
				
				Vector3 backScales = back.localScale;
				// invert mirrors the background horizontally by negating its x scale.
				backScales.x = back.localScale.x * (windowTutorialInfo.invert ? -1 : 1);
				back.localScale = backScales;
			}
		}
		
		// If no entry or no tagged parent was found, the window was never parented and is hidden.
		if(transform.parent == null) {
			gameObject.SetActive(false);
		}
    }

	

	private WindowsTutorialInfo GetWordKeyByConstraintType(Level.Constraint.ConstraintKind type) {
		// Returns the first entry whose kind matches, so later duplicates are ignored; returns
		// null when none match.
		foreach(WindowsTutorialInfo tutorialInfo in tutorialsInfo) {
			if(tutorialInfo.type.Equals(type)){
				return tutorialInfo;
			}
		}
		return null;
	}
}
