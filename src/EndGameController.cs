/*
 * Handles the end-of-level scene. It gets the played level through EndGameScene and reports it to
 * the user account. It then fills the result windows with any bonus tools won and plays a win or
 * lose sound. Scene-changing actions are first sent to the master controller, then held in fields
 * until an ad finishes, and only then is the next scene loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class EndGameController : MonoBehaviour, EndGameScene.GamePlayedConfigurable, IController{

	public AudioSource audioSource;
	public AudioClip winClip;
	public AudioClip loseClip;
	public MasterController masterController;
	public UserAccount userAccount;
	public EndGameWindows endGameWindows;
	public AdsAfterGame adsAfterGame;
	public MeshRenderer background;

	private LevelPlayed gamePlayed;

	private void Start(){
		EndGameScene.ConfigureGamePlayed (this);
	}

	public virtual void Configure(LevelPlayed gamePlayed){
		// A null level leaves the scene unconfigured, and gamePlayed stays null.
		if (gamePlayed != null) {
			System.Collections.Generic.Dictionary<int, BonusToolLUser> bonusToolsWinned = null;
			this.gamePlayed = gamePlayed;
			userAccount.Report (gamePlayed, out bonusToolsWinned);
			endGameWindows.Configure (gamePlayed, bonusToolsWinned);
			PlaySound (gamePlayed.passed);
		}
	}

	private void PlaySound(bool winned){
		audioSource.clip = winned ? winClip : loseClip;
		audioSource.Play ();
	}

	public virtual bool DoAction (ActionType action, object arg){
		// The master controller always sees the action first; for the three scene-changing cases,
		// true is returned whatever it answers.
		bool ret = masterController.DoAction (action, arg);
		switch (action){
			case ActionType.LEVEL_RESTART:
			case ActionType.LEVEL_NEXT_LEVEL:
			case ActionType.APP_LOAD_BACK:
				ChangeScene (action, arg);
				ret = true;
			break;
			default:
			break;
		}
		return ret;
	}

	/// <summary>
	/// Shared between ChangeScene and OnAddFinished; a second scene change before the ad callback
	/// overwrites them.
	/// </summary>
	private ActionType action;
	private object arg;
	private void ChangeScene(ActionType action, object arg){
		this.action = action;
		this.arg = arg;
		adsAfterGame.ShowAd(OnAddFinished);
	}

	/// <summary>
	/// The ad result is ignored, so the scene change goes ahead however the ad ended. APP_LOAD_BACK
	/// is turned into a request to load the levels scene.
	/// </summary>
	public void OnAddFinished(ShowResult result){
		switch (action){
		case ActionType.LEVEL_RESTART:
			masterController.FadeOutAndLoadGame (gamePlayed.level);
			break;
		case ActionType.LEVEL_NEXT_LEVEL:
			Level nextLevel = LevelsDataAccess.GetNextSPAdventureLevel (gamePlayed.level.LevelNumber);
			masterController.FadeOutAndLoadGame (nextLevel);
			break;
		case ActionType.APP_LOAD_BACK:
			masterController.DoAction (ActionType.SCENE_LOAD_LEVELS, arg);
			break;
		default:
			break;
		}
	}
}
