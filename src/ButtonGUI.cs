/*
 * A serializable on-screen button whose size and position are set as fractions of the screen. The
 * owner calls Init once and then calls OnGUIDraw on every GUI pass. OnGUIDraw draws the
 * LeanTween-animated ltrect, shrinks it toward smallRect while the pointer is over the button, and
 * restores it otherwise. A click looks up the controller by GameObject and script name and sends
 * it the configured action.
 */
using UnityEngine;

[System.Serializable]
public class ButtonGUI{
	private const float SMALL_RECT_SIZE = 0.9f;
	public string guiStyle;
	public ActionType action;
	public string controllerGOName;
	public string controllerScriptName;
	public Vector2 position;
	public float size;
	private Rect normalRect;
	private Rect smallRect;
	public LTRect ltrect;
	public string id;

	/// <summary>
	/// For a 1920x1080 screen, position (0.5, 0.5) and size 0.2, the side is 216, so normalRect is
	/// (852, 432, 216, 216); smallRect has side 194.4 at (862.8, 442.8), with the same centre.
	/// </summary>
	public void Init(){
		normalRect = new Rect(position.x * Screen.width - size * Screen.height / 2f, position.y * Screen.height - size * Screen.height / 2f, size * Screen.height, size * Screen.height);
		smallRect = new Rect(position.x * Screen.width - normalRect.height * SMALL_RECT_SIZE / 2f, position.y * Screen.height - normalRect.height * SMALL_RECT_SIZE / 2f, normalRect.width * SMALL_RECT_SIZE, normalRect.height * SMALL_RECT_SIZE);
		ltrect = new LTRect (new Rect (normalRect));
		// The hash string is used as the button's GUI tooltip.
		id = this.GetHashCode().ToString ();
	}

	/// <summary>
	/// The setter replaces only normalRect; smallRect and ltrect keep the values Init gave them.
	/// </summary>
	public Rect Rect{
		get { return normalRect; }
		set { normalRect = value; }
	}

	public void OnGUIDraw(){
		GUIStyle guiStyle = GUI.skin.GetStyle (this.guiStyle);
		if (GUI.Button (ltrect.rect, new GUIContent(string.Empty, id), guiStyle)) {
			OnMouseDown ();
		}
		// Every GUI pass starts a fresh enter or exit tween, whichever applies.
		if (IsMouseEnter ()) {
			OnMouseEnter ();
		} else {
			OnMouseExit ();
		}
	}

	private void OnMouseEnter(){
		LeanTween.scale (ltrect, new Vector2 (smallRect.width, smallRect.height), 0.15f);
		LeanTween.move (ltrect, new Vector2 (smallRect.x, smallRect.y), 0.15f);
		Debug.Log ("Mouse enter");
	}

	private void OnMouseExit(){
		LeanTween.scale (ltrect, new Vector2 (normalRect.width, normalRect.height), 0.15f);
		LeanTween.move (ltrect, new Vector2 (normalRect.x, normalRect.y), 0.15f);
	}

	private void OnMouseDown(){
		// The controller is looked up again on every click, and a null result makes the click do
		// nothing.
		IController controller = InterfaceGOHelper.FindController (controllerGOName, controllerScriptName);
		if (controller != null) {
			controller.DoAction (action, null);
		}
	}
	
	private bool IsMouseEnter() {
		Vector2 pos = (Vector2) InputController.GetScreenPosition ();
		// The input position has its origin at the bottom left, so y is flipped to match GUI
		// coordinates. The hit test uses the fixed normalRect, not the shrinking ltrect.
		return normalRect.Contains(new Vector2(pos.x, Screen.height - pos.y));
	}
}
