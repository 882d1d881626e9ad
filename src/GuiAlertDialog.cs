/*
 * A single-button alert window that freezes game time while shown. Init sets the text and a
 * centred rectangle. Show pauses time by setting timeScale to 0, and the button calls Hide, which
 * sets timeScale back to 1 whatever it was before Show.
 */
using UnityEngine;

public class GuiAlertDialog : MonoBehaviour {
	private int id;
	private Rect rect;
	private string title;
	private string text;
	private string afirmative;
	private bool show;
	public GUISkin guiSkin;


	public void Init(int id, string title, string text, string afirmative, float sizeFactor){
		this.id = id;
		this.title = title;
		this.text = text;
		this.afirmative = afirmative;
		// The window is 60% of the screen wide; its height is 20% of the screen times sizeFactor,
		// so 1.5 gives 30%.
		rect = new Rect(Screen.width * 0.2f, Screen.height * 0.35f, Screen.width * 0.6f, Screen.height * 0.2f * sizeFactor);
	}

	public void Show(){
		show = true;
		Time.timeScale = 0.0f;
	}

	public void Hide(){
		show = false;
		Time.timeScale = 1.0f;
	}
	
	void OnGUI() {
		if (!show) {return;}
			GUI.skin = guiSkin;
			// These font sizes are written into the shared guiSkin styles, so every other user of
			// that skin sees them too.
			GUI.skin.window.fontSize = (int) (Screen.width/40f);
			GUI.skin.label.fontSize = (int) (Screen.width/40f);
			GUI.skin.button.fontSize = (int) (Screen.width/40f);
			GUI.Window (id, rect, DoMyWindow , title);
	}

	void DoMyWindow(int windowID) {

		// Coordinates here are relative to the window, so they scale with rect rather than the
		// screen.
		GUI.Label (new Rect(rect.width * 0.1f, rect.height * 0.2f, rect.width * 0.8f, rect.height * 0.4f), text);
		if (GUI.Button(new Rect(rect.width * 0.4f, rect.height * 0.5f, rect.width * 0.2f, rect.height * 0.25f), afirmative)){
			Hide();
		}
	}

}
