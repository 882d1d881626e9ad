/*
 * A window of ButtonGUI buttons over a background texture, with a title. Start initialises each
 * button from the current screen size and initialises LeanTween with 1600. Update starts a
 * one-time scale tween on a 200x200 test rect. When DoMyWindow runs while showed is set, it draws
 * the background, title, buttons and the animated test button.
 */
using UnityEngine;
using System.Collections.Generic;

public class WindowsGUI : MonoBehaviour {
	private Rect r = new Rect(0, 0, 200, 200);
	public GUISkin skin;
	public List<ButtonGUI> buttons;
	public Texture background;
	public string title;
	public string level;
	private bool showed;
	private bool yes;
	private LTRect lt;
	

	void Start(){
		for(int i = 0; i < buttons.Count; i++){
			ButtonGUI b = buttons[i];
			b.Init();
		}
		showed = true;
		lt = new LTRect (r);
		LeanTween.init (1600);
	}

	void Update(){
		// yes becomes true after the first frame, so the scale tween to 100x100 over 0.5 s is
		// started only once.
		if (!yes) {

			LeanTween.scale (lt, new Vector2 (100, 100), 0.5f);
		}
		yes = true;
	}

	void OnGUI() {
	}

	void DoMyWindow(int windowID) {
		if (!showed) {return;}
		GUI.skin = skin;
		// The background is 0.58 screen heights wide and 0.75 tall, centred horizontally and
		// starting at 15% of the height.
		GUI.DrawTexture (new Rect(0.5f * Screen.width - 0.58f * Screen.height / 2f, 0.15f * Screen.height, 0.58f * Screen.height, 0.75f * Screen.height), background);
		GUI.Label (new Rect(0.5f * Screen.width - 1.0f * Screen.height / 2f, 0.15f * Screen.height, 1.0f * Screen.height, 0.2f * Screen.height), title);
		foreach(ButtonGUI button in buttons){
			button.OnGUIDraw();
		}
		GUI.Button (lt.rect, "Teste");
	}

	public void Show(string level){
		showed = true;
		this.level = level;
	}

	public void Hide(){
		showed = false;
	}
}
