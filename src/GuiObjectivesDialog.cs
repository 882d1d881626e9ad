/*
 * An objectives window whose layout rectangles are stored in the given FadeScreen as LTRects. Init
 * must be called before Show. Index 0 is the window itself, indices 1 to 4 are a row of four
 * heading cells, and 5 to 8 are the taller cells beneath them. Pressing the play button in the
 * last cell hides the window and calls the single registered callback. Unlike the alert dialog,
 * showing it leaves timeScale unchanged.
 */
using UnityEngine;
using System;

public class GuiObjectivesDialog : MonoBehaviour {
	private int id;
	private string title;
	private bool show;
	private FadeScreen fadeScreen;
	public GUISkin guiSkin;
	public Texture iconPlay;

	private Action onButtonPressed;
	/// <summary>
	/// Set-only; each assignment replaces the previous callback.
	/// </summary>
	public Action OnButtonPressed{
		set { onButtonPressed = value; }
	}

	public void Start(){
	}

	public void Init(int id, string title, FadeScreen fadeScreen){
		this.id = id;
		this.title = title;
		this.fadeScreen = fadeScreen;
		fadeScreen.CreateGUILTRect (new Rect (Screen.width * 0.2f, Screen.height * 0.35f, Screen.width * 0.6f, Screen.height * 0.3f));
		// The inner rects are sized from the window rect and are relative to it, since they are
		// drawn inside the window.
		Rect r = fadeScreen.GetLTRect (0).rect;

		// The columns start at 3.2%, 27.4%, 51.6% and 75.8% of the window width, each 21% wide,
		// which leaves 3.2% gaps. The top row sits at 23% of the height and is 20% tall.
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.032f, r.height * 0.23f, r.width * 0.21f, r.height * 0.2f));
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.274f, r.height * 0.23f, r.width * 0.21f, r.height * 0.2f));
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.516f, r.height * 0.23f, r.width * 0.21f, r.height * 0.2f));
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.758f, r.height * 0.23f, r.width * 0.21f, r.height * 0.2f));

		// The second row starts at 40% of the window height and is 50% tall.
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.032f, r.height * 0.40f, r.width * 0.21f, r.height * 0.5f));
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.274f, r.height * 0.40f, r.width * 0.21f, r.height * 0.5f));
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.516f, r.height * 0.40f, r.width * 0.21f, r.height * 0.5f));
		fadeScreen.CreateGUILTRect (new Rect (r.width * 0.758f, r.height * 0.40f, r.width * 0.21f, r.height * 0.5f));

    }

    public void Show(){
		show = true;
	}

	public void Hide(){
		show = false;
	}
	
	void OnGUI() {
		if (!show) {return;}
			GUI.skin = guiSkin;
			GUI.skin.window.fontSize = (int) (Screen.width/40f);
			GUI.skin.label.fontSize = (int) (Screen.width/40f);
			GUI.skin.button.fontSize = (int) (Screen.width/40f);
			// Screen.width / 20 is integer division before the cast, unlike the float divisions
			// above.
			GUI.skin.box.fontSize = (int) (Screen.width/20);
		GUI.Window (id, fadeScreen.GetLTRect(0).rect, DoMyWindow, title);
	}

	void DoMyWindow(int windowID) {
		GUI.Label(fadeScreen.GetLTRect (1).rect, "Pontos");
		GUI.Label(fadeScreen.GetLTRect (2).rect, "Dificuldade");
		GUI.Label(fadeScreen.GetLTRect (3).rect, "Tempo");
		GUI.Label(fadeScreen.GetLTRect (4).rect, "Play");
			GUI.Box(fadeScreen.GetLTRect (5).rect, "100");
			GUI.Box(fadeScreen.GetLTRect (6).rect, "10");
			GUI.Box(fadeScreen.GetLTRect (7).rect, "1:30");
			if (GUI.Button(fadeScreen.GetLTRect (8).rect, iconPlay)){
				// Hiding happens before the callback, so the callback can show the window again.
				Hide ();
				if (onButtonPressed != null) {
					onButtonPressed ();
				}
			}
	}

}
