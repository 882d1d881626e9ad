/*
 * Fills the end-of-level window from a LevelPlayed: level number, win or lose title and sprite,
 * stars or lose reason, points and bonus box. Configure must run before the master controller's
 * fade-in completes. Once it does, OnFadeInComplete chains the effects. Stars play first, then
 * points, then the bonus-tool win effect, and the unlock effect comes 0.5 s after that effect's
 * duration.
 */
using UnityEngine;

public class EndGameWindows : MonoBehaviour {
	public SpriteRenderer spriteRenderer;
	private LevelPlayed levelPlayed;
	public Texts levelNumber;
	public Texts title;
	public StarsWinnedEffect starsWinnedEffect;
	public LoseReason loseReason;
	public PointsEffect pointsEffect;
	public BoxBonusTool boxBonusTools;
	public BonusToolsWinnedEffect bonusToolsEffect;
	public MasterController masterController;
	public System.Collections.Generic.List<GameObject> hideOnWin;
	public System.Collections.Generic.List<GameObject> hideOnLose;
	public System.Collections.Generic.List<BoolSprite> sprites;

	private void Start(){
		masterController.AddListener (MasterController.ListenerEvent.COMPLETE_FADE_IN, OnFadeInComplete);
	}

	public virtual void Configure(LevelPlayed levelPlayed, System.Collections.Generic.Dictionary<int, BonusToolLUser> bonusToolsWinned){
		if (levelPlayed == null) {
			return;
		}
		this.levelPlayed = levelPlayed;
		levelNumber.Text = MultiLanguageSupport.Instance().GetWordArgs(MultiLanguageSupport.WordKey.LEVEL, "" + levelPlayed.level.LevelNumber);
		spriteRenderer.sprite = BoolSprite.GetBoolSpriteByBoolean (levelPlayed.passed, sprites).sprite;
		title.Text = MultiLanguageSupport.Instance().GetWord(levelPlayed.passed ? MultiLanguageSupport.WordKey.YOU_WIN : MultiLanguageSupport.WordKey.YOU_LOSE);
		// Objects are only deactivated here, never reactivated.
		System.Collections.Generic.List<GameObject> toHide = levelPlayed.passed ? hideOnWin : hideOnLose;
		foreach (GameObject go in toHide) {
			go.SetActive (false);
		}
		// starsWinnedEffect is configured only on a win, so on a loss its star count stays at
		// whatever it held before, which is 0 for a fresh component.
		if (levelPlayed.passed) {
			starsWinnedEffect.Configure (levelPlayed.starsWinned);
		} else {
			loseReason.Configure (levelPlayed.loseReason);
		}
		pointsEffect.Configure (levelPlayed.points);
		boxBonusTools.UpdateGO (bonusToolsWinned);


	}

	public void OnFadeInComplete(){
		
		if (levelPlayed.passed) {
			starsWinnedEffect.DoEffect ();
		}
		pointsEffect.AddListener (OnPointsEffectEnd);
		// The points effect waits for the stars: 3 stars at a 0.4 s interval gives max(1.2, 0.5) =
		// 1.2 s, and no stars gives 0.5 s.
		pointsEffect.DoEffect (Mathf.Max(starsWinnedEffect.EffectTime, 0.5f));
	}



	private void OnPointsEffectEnd(){
		bonusToolsEffect.DoWinEffect ();
		// Invoke finds the method by its name string, so renaming DoUnlockEffect would silently
		// stop the unlock effect.
		Invoke ("DoUnlockEffect", bonusToolsEffect.EffectTime + 0.5f);
	}

	private void DoUnlockEffect(){
		bonusToolsEffect.DoUnlockEffect ();
	}

}
