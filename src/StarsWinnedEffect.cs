/*
 * Plays one effect per star won, spacing them starEffectsInterval apart; EffectTime tells callers
 * when the last interval ends.
 */
using UnityEngine;

public class StarsWinnedEffect : MonoBehaviour {

	public System.Collections.Generic.List<LevelWorldStar> stars;
	public float starEffectsInterval;
	private int starsWinned;


	public float EffectTime{
		get { return starEffectsInterval * starsWinned; }
	}

	public void Configure(int starsWinned){
		this.starsWinned = starsWinned;
	}

	public void DoEffect(){
		for(int i = 0; i < starsWinned; i++){
			string method = "DoStarEffect" + i;
			// With 3 stars and a 0.4 s interval, the stars fire at 0, 0.4 and 0.8 s, and
			// EffectTime is 1.2 s. Invoke resolves the method by name, and only DoStarEffect0 to
			// DoStarEffect2 are defined.
			Invoke(method, i * starEffectsInterval);
		}
	}

	private void DoStarEffect0(){
		DoStarEffect (0);
	}

	private void DoStarEffect1(){
		DoStarEffect (1);
	}

	private void DoStarEffect2(){
		DoStarEffect (2);
	}

	private void DoStarEffect(int starIndex){
		// Guards against a stars list shorter than the count won, or a count changed after
		// scheduling.
		if (starIndex < stars.Count && starIndex < starsWinned) {
			stars [starIndex].DoEffect ();	
		}
	}
}
