/*
 * Splits a text asset into lines and shows them in a Texts component one page of linesPerPage
 * lines at a time. Each MAIN_SCENE_NEXT_PAGE_CREDITS action advances one page, wrapping back to
 * the first.
 */
using UnityEngine;
using System;

public class TextPages : MonoBehaviour, IController{

	public AudioSource audioSource;
	public Texts texts;
	public int linesPerPage;

	public TextAsset textAsset;

	string[] lines;

	int page = 0;
	int maxPages = 0;

	void Start () {
        lines = textAsset.text.Split('\n');
        
		page = 0;
		// Rounded up so that a partial last page counts: 25 lines at 10 per page gives 3 pages.
		maxPages = Mathf.CeilToInt (lines.Length / (float)linesPerPage);
		UpdateTextMesh ();
	}
	
	void NextPage(){
		// With 3 pages, page 2 advances to (2 + 1) % 3 = 0.
		page = (page + 1) % maxPages;
		UpdateTextMesh ();
		
		if (audioSource != null) {
			audioSource.Play ();
		}
	}

	void UpdateTextMesh() {
		texts.Text = string.Empty;
		
		string message = string.Empty;
		for(int i = page * linesPerPage; i < (page + 1) * linesPerPage; i++) {
			// Guards the last page, which may hold fewer lines than linesPerPage.
			if( i < lines.Length) {
				message += lines[i] + "\n";
				
			}
		}
		
		// TrimEnd drops the final newline and any trailing whitespace.
		texts.Text = message.TrimEnd();
    }

    public bool DoAction(ActionType action, object arg) {
		bool actionProcessed = false;
		
		Debug.Log ("Text Pages action:"+ action.ToString ());
		
		switch (action) {
		case ActionType.MAIN_SCENE_NEXT_PAGE_CREDITS:
			NextPage();
			actionProcessed = true;
			break;
		default:
			break;
		}
		
		return actionProcessed;
	}
}
