/*
 * Draws the immediate-mode game-over and game-won screen with a title box, score box and a row of
 * action buttons. Button rectangles are computed once in Start from the screen size at that
 * moment. Font sizes are recomputed from screen width on every GUI pass. Which buttons appear
 * depends on the level's game mode, and next-level is enabled only after a win.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameGUI : MonoBehaviour {

	public GameController gameController;

	private int maxScore;
	private int atualScore;
	private bool isNewMaxScore;

	public Texture nextLevelIcon;
	public Texture playIcon;
	public Texture rankIcon;
	public Texture menuIcon;
	public Texture restartIcon;
	public Texture exitIcon;
	public Texture pauseIcon;
	public GUIStyle guiStyleBoxTop;
	public GUIStyle guiStyleTextTop;
	public GUIStyle guiStyleBoxMiddle;
	public GUIStyle guiStylePointsValues;
	public GUIStyle guiStylePointsLabels;
	public GUIStyle guiStyleNextLevelEnableButton;
	public GUIStyle guiStyleNextLevelDisableButton;
	private GUIStyle guiStyleYellowButton256;
	private GUIStyle guiStyleGreenButton256;
	private GUIStyle guiStyleOrangeButton256;
	public GUIStyle guiStyleMenuButton;
	private GUIStyle guiStyleRedButton256;
	public GUIStyle guiStylePauseButton;
	public GUISkin skin;

	private MultiLanguageSupport mul;
	private List<Rect> buttonsPosition;

	public GameObject guiObjectivesDialogPrefab;
	private GameObject guiObjectivesDialogGO;
	private GuiObjectivesDialog guiObjectivesDialog;

	void Start () {
		// OnGUIStart needs skin to be assigned. mul is set next and is first used in OnGUI, which
		// runs after Start.
		OnGUIStart();
		mul = MultiLanguageSupport.Instance();
	}
	
	void Update () {
	}

	private void OnGUIFontSize(){
		// At 1920 px wide: labels 64, title and values 192, menu button 40 (integer division).
		guiStylePointsLabels.fontSize = Screen.width / 30;
		guiStyleTextTop.fontSize = Screen.width / 10;
		guiStylePointsValues.fontSize = Screen.width / 10;
		guiStyleMenuButton.fontSize = Screen.width / 48;
	}

	void OnGUI(){
		OnGUIFontSize();
		// Nothing is drawn while the game is still in progress.
		if(gameController.isLostedGameState () || gameController.isWinnedGameState()){
			string text = gameController.isLostedGameState() ? mul.GetWord(MultiLanguageSupport.WordKey.GAME_OVER) : mul.GetWord(MultiLanguageSupport.WordKey.GAME_WIN);
			GUI.Box(new Rect(Screen.width * 0.15f, Screen.height * 0.1f, Screen.width * 0.7f, Screen.height * 0.2f), string.Empty, guiStyleBoxTop);
			GUI.Label (new Rect(Screen.width * 0.15f, Screen.height * 0.12f, Screen.width * 0.7f, Screen.height * 0.2f), text, guiStyleTextTop);
		
			GUI.Box(new Rect(Screen.width * 0.15f, Screen.height * 0.35f, Screen.width * 0.7f, Screen.height * 0.3f), string.Empty, guiStyleBoxMiddle);
			// Labels sit in one row at 35% of screen height and their values in a row at 45%. Max
			// points is at x 37.5% and current points at 12.5%, each 50% wide.
			GUI.Label(new Rect(Screen.width * 0.375f, Screen.height * 0.35f, Screen.width * 2.0f/4.0f, Screen.height * 1.0f/6.0f), mul.GetWord(MultiLanguageSupport.WordKey.MAX_POINTS), guiStylePointsLabels);
			GUI.Label(new Rect(Screen.width * 0.125f, Screen.height * 0.35f, Screen.width * 2.0f/4.0f, Screen.height * 1.0f/6.0f), mul.GetWord(MultiLanguageSupport.WordKey.POINTS), guiStylePointsLabels);
			GUI.Label(new Rect(Screen.width * 0.375f, Screen.height * 0.45f, Screen.width * 2.0f/4.0f, Screen.height * 1.0f/6.0f), maxScore.ToString(), guiStylePointsValues);
			GUI.Label(new Rect(Screen.width * 0.125f, Screen.height * 0.45f, Screen.width * 2.0f/4.0f, Screen.height * 1.0f/6.0f), atualScore.ToString(), guiStylePointsValues);

			// Classic mode fills slots 1 to 3 and leaves slot 0 empty; adventure mode adds a
			// next-level button in slot 0.
			if(gameController.Level.GameMode == GameMode.SP_CLASSIC){
				OnGUIButton (1, restartIcon, guiStyleOrangeButton256, ()=>{ gameController.RestartGame(); });
				OnGUIButton (2, menuIcon, guiStyleMenuButton, ()=>{ LoadMenu(); });
				OnGUIButton (3, exitIcon, guiStyleRedButton256, ()=>{ Application.Quit(); });
			} else if (gameController.Level.GameMode == GameMode.SP_ADVENTURE) {
				// After a loss the next-level button is still drawn, with the disabled style and a
				// null action, so pressing it does nothing.
				Action onNextLevelButton = null;
				GUIStyle nextLevelStyle = guiStyleNextLevelDisableButton;
				if (gameController.isWinnedGameState ()) {
					onNextLevelButton = () => { LoadNextLevel (); };
					nextLevelStyle = guiStyleNextLevelEnableButton;
				}
				OnGUIButton (0, nextLevelIcon, nextLevelStyle, onNextLevelButton);
				OnGUIButton(1, restartIcon, guiStyleOrangeButton256, ()=>{ gameController.RestartGame(); });
				OnGUIButton(2, menuIcon, guiStyleMenuButton, ()=>{ LoadMenu(); });
				OnGUIButton (3, exitIcon, guiStyleRedButton256, ()=>{ Application.Quit(); });
			}
		}
	}

	private void LoadMenu(){
	}

	private void LoadNextLevel(){
	}

	/// <summary>
	/// The four slots are 16% of the width wide, start at x 15%, 33%, 51% and 69%, and all sit at
	/// 70% of the height. They are not recomputed if the screen size changes.
	/// </summary>
	private void OnGUIStart(){
		guiStyleGreenButton256 = skin.GetStyle ("Green256");
		guiStyleYellowButton256 = skin.GetStyle ("Yellow256");
		guiStyleOrangeButton256 = skin.GetStyle ("Orange256");
		guiStyleRedButton256 = skin.GetStyle ("Red256");
		buttonsPosition		= new List<Rect>();
		buttonsPosition.Add (new Rect(Screen.width * 0.15f, Screen.height * 0.7f, Screen.width * 0.16f, Screen.height * 0.2f));
		buttonsPosition.Add (new Rect(Screen.width * 0.33f, Screen.height * 0.7f, Screen.width * 0.16f, Screen.height * 0.2f));
		buttonsPosition.Add (new Rect(Screen.width * 0.51f, Screen.height * 0.7f, Screen.width * 0.16f, Screen.height * 0.2f));
		buttonsPosition.Add (new Rect(Screen.width * 0.69f, Screen.height * 0.7f, Screen.width * 0.16f, Screen.height * 0.2f));
	}

	/// <summary>
	/// position must be 0 to 3; any other index makes the list indexer throw. A null action gives a
	/// button that draws but does nothing.
	/// </summary>
	public void OnGUIButton(int position, Texture icon, GUIStyle syle, Action action){
		Rect rect = buttonsPosition [position];
		if (GUI.Button (rect, icon, syle)) {
			if (action != null) {
				action();
			}
		}
	}

}
