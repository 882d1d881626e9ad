/*
 * Changes scenes behind a screen and sound fade: actions and the public FadeOutAndLoad methods
 * store what to load, start the fade-out, and perform the load in the fade-out callback. Actions
 * are classified by their integer value into exit, start game, scene loads by build index and
 * configuration changes passed to GlobalConfiguration. Listeners can follow the start of a
 * fade-out, the end of a fade-in and the end of a fade-out, which fires just before each scene
 * load. Start resolves the fade components and begins the fade-in.
 */
using System;
using UnityEngine;

public class MasterController : MonoBehaviour, IController
{
	/// <summary>
	/// Supplies a result when the end-game load runs, so it is computed after the fade rather than
	/// when requested.
	/// </summary>
	public delegate LevelPlayed GetLevelPlayed();

	public MonoBehaviour fadeScreen;
	private IFade iFadeScreen;

	public MonoBehaviour fadeSound;
	public IFade iFadeSound;

	/// <summary>
	/// ActionType values are classified by integer range, lower bound inclusive and upper
	/// exclusive; for example 150 is a scene load, 11500 a configuration change, and 1200 returns
	/// false from DoAction.
	/// </summary>
	public static int APP_LOAD_SCENE_MIN_INCLUSIVE = 0;
	public static int APP_LOAD_SCENE_MAX_EXCLUSIVE = 200;
	public static int APP_LOAD_SCENE_PARAMS_MIN_INCLUSIVE = 0;
	public static int APP_LOAD_SCENE_PARAMS_MAX_EXCLUSIVE = 200;

	public static int APP_RELATIVE_MIN_INCLUSIVE = 500;
	public static int APP_RELATIVE_MAX_EXCLUSIVE = 1000;

	public static int LEVELS_MIN_INCLUSIVE = 1000;
	public static int LEVELS_MAX_EXCLUSIVE = 1500;

	public static int GLOBAL_CONFIGURATION_MIN_INCLUSIVE = 11000;
	public static int GLOBAL_CONFIGURATION_MAX_EXCLUSIVE = 12000;

	/// <summary>
	/// Pending request saved by DoAction and read by OnFadeOutComplete; a second request before the
	/// fade ends overwrites it.
	/// </summary>
	private ActionType actionType;
	private object arg;
	/// <summary>
	/// Level and result waiting for the LoadGame and LoadEndGame fade callbacks.
	/// </summary>
	private Level level;

	private LevelPlayed gamePlayed;
	private GetLevelPlayed callback;
	
	void Start(){
		if(fadeScreen != null){
			// Finds the fade component on its own GameObject by the name of its runtime type.
			iFadeScreen = InterfaceGOHelper.FindFadeScreen(fadeScreen.gameObject, fadeScreen.GetType().ToString());
		}
		
		if(fadeSound != null){
			iFadeSound = InterfaceGOHelper.FindFadeScreen(fadeSound.gameObject, fadeSound.GetType().ToString());
		}

		FadeIn();
	}
	
	/// <summary>
	/// Runs the action; the private overload with handleVerify true only reports whether the action
	/// is recognised.
	/// </summary>
	public virtual bool DoAction(ActionType action, object arg){
		return DoAction(action, false, arg);
	}
	
	private bool DoAction(ActionType action, bool handleVerify, object arg){
		int actionInt = (int) action;
		// Exit and start are tested before the ranges, so they take effect even if their values
		// fall inside a range.
		if(action == ActionType.APP_EXIT_GAME){
			if(!handleVerify){
				ExitGame();
			}
			
			return true;
		}else if(action == ActionType.APP_START_GAME){
			if(!handleVerify){
				actionType = action;
				this.arg = arg;
				FadeOut(OnFadeOutComplete);
			}
			
			return true;
		} else if(actionInt >= APP_LOAD_SCENE_MIN_INCLUSIVE && actionInt < APP_LOAD_SCENE_MAX_EXCLUSIVE){
			if(!handleVerify){
				actionType = action;
				this.arg = arg;
				FadeOut(OnFadeOutComplete);
			}
			
			return true;
		} else if(actionInt >= GLOBAL_CONFIGURATION_MIN_INCLUSIVE && actionInt < GLOBAL_CONFIGURATION_MAX_EXCLUSIVE){
			// Configuration actions apply at once without a fade and are skipped when no
			// GlobalConfiguration exists; true is still returned.
			if(!handleVerify && GlobalConfiguration.Instance() != null){
				GlobalConfiguration.Instance().DoAction(action, arg);
			}
			
			return true;
		}
		
		return false;
	}
	
	private void OnFadeOutComplete(){
		int actionInt = (int) actionType;
		if(actionType == ActionType.APP_START_GAME){
			PlayOnSPAdventureMode();
		} else if(actionType == ActionType.SCENE_LOAD_GAME){
			LoadGame((Level) arg);
		} else if(actionInt >= APP_LOAD_SCENE_MIN_INCLUSIVE && actionInt < APP_LOAD_SCENE_MAX_EXCLUSIVE){
			LoadLevel(actionInt);
		}
	}
	
	public void PlayOnSPAdventureMode(){
		int levelProgess = LUserLogic.GetProgressOnModeAdventure();
		
		// With no adventure progress the first level starts directly; otherwise the Levels scene
		// opens.
		if(levelProgess == 0){
			this.LoadGame(LevelsDataAccess.GetSPAdventureFirstLevel());
		}else{
			this.LoadLevels();
		}
	}

	//Dispara o fade e ao fim do fade carrega o menu
	public void FadeOutAndLoadMenu(){
		FadeOut(LoadMenu);
	}
	
	//Dispara o fade e ao fim do fade carrega a tela de creditos
	public void FadeOutAndLoadCredits(){
		FadeOut(LoadCredits);
	}
	
	//Dispara o fade e ao fim do fade carrega o menu de levels
	public void FadeOutAndLoadLevels(){
		FadeOut(LoadLevels);
	}
	
	//Dispara o fade e ao fim do fade carrega o level
	public void FadeOutAndLoadGame(Level l){
		level = l;
		FadeOut(LoadGame);
	}
	
	//Dispara o fade e ao fim do fade carrega o fim de jogo
	public void FadeOutAndLoadEndGame(LevelPlayed gamePlayed){
		this.gamePlayed = gamePlayed;
		FadeOut(LoadEndGame);
	}
	
	//Dispara o fade e ao fim do fade carrega o fim de jogo
	public void FadeOutAndLoadEndGame(GetLevelPlayed callback){
		this.callback = callback;
		FadeOut(LoadEndGameCallback);
	}	
	
	/// <summary>
	/// Each fade is reset before it fades in; only the screen fade's completion fires
	/// COMPLETE_FADE_IN.
	/// </summary>
	private void FadeIn(){
		if(iFadeScreen != null){
			iFadeScreen.ResetToOut();			
			iFadeScreen.FadeIn(OnFadeInComplete);
		}
		
		if(iFadeSound != null){
			iFadeSound.ResetToOut();
			iFadeSound.FadeIn();
		}
	}

	/// <summary>
	/// BEGIN_FADE_OUT fires first; without a screen fade the load action runs immediately, before
	/// the sound fade-out is requested.
	/// </summary>
	private void FadeOut(Action action){
		OnBeginFadeOut();
		if(iFadeScreen != null){
			iFadeScreen.FadeOut(action);
		}else{
			action();
		}
		FadeOutSound();
	}
	
	public void FadeOutSound(){
		if(iFadeSound != null){
			iFadeSound.FadeOut();
		}	
	}
	
	private void LoadMenu(){
		LoadLevel("Menu");
	}
	
	private void LoadCredits(){
		LoadLevel("Credits");
	}

	private void LoadLevels(){
		LoadLevel("Levels");
	}
	
	/// <summary>
	/// Every load path fires COMPLETE_FADE_OUT listeners before starting its asynchronous load.
	/// </summary>
	private void LoadLevel(string level){
		OnCompleteFadeOut();
		Application.LoadLevelAsync(level);
	}
	
	private void LoadLevel(int level){
		OnCompleteFadeOut();
		Application.LoadLevelAsync(level);
	}
	
	private void LoadGame(){
		OnCompleteFadeOut();
		GameScene.Load(this.level);
	}
	
	private void LoadGame(Level level){
		OnCompleteFadeOut();
		GameScene.Load(level);
	}
	
	private void LoadEndGame(){
		OnCompleteFadeOut();
		EndGameScene.Load(gamePlayed);
	}
	
	private void LoadEndGameCallback(){
		OnCompleteFadeOut();
		// The callback is invoked only here, after the fade-out, and its result goes straight to
		// the end-game scene.
		LevelPlayed gp = callback();
		EndGameScene.Load(gp);
	}
	
	private void LoadEndGameCallback(LevelPlayed gamePlayed){
		OnCompleteFadeOut();
		EndGameScene.Load(gamePlayed);
	}
	
	private void ExitGame(){
		Application.Quit();
	}

	#region listener
	/// <summary>
	/// Events raised around fades for registered listeners.
	/// </summary>
	public enum ListenerEvent : int {
		BEGIN_FADE_OUT,
		COMPLETE_FADE_IN,
		COMPLETE_FADE_OUT
	}

	/// <summary>
	/// Created on the first AddListener; triggering before then does nothing.
	/// </summary>
	public ListenersGroupsTrigger<ListenerEvent> listenersTrigrers;

	private void OnFadeInComplete(){
		TriggrerListener(ListenerEvent.COMPLETE_FADE_IN);
	}
	
	private void OnBeginFadeOut(){
		TriggrerListener(ListenerEvent.BEGIN_FADE_OUT);
	}
	
	private void OnCompleteFadeOut(){
		TriggrerListener(ListenerEvent.COMPLETE_FADE_OUT);
	}
	
	public void AddListener(ListenerEvent key, Action listener){
		if(listenersTrigrers == null){
			listenersTrigrers = new ListenersGroupsTrigger<ListenerEvent>();
		}
		listenersTrigrers.AddListener(key, listener);
	}
	
	public void TriggrerListener(ListenerEvent key){
		if(listenersTrigrers != null){
			listenersTrigrers.TriggerListeners(key);
		}
	}
	#endregion
}
