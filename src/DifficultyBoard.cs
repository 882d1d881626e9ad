/*
 * Holds a difficulty level clamped to a configured range and shows it as text. On each real change
 * it tells the garage the new value and whether it rose or fell.
 */
using UnityEngine;

public class DifficultyBoard : MonoBehaviour {
	
	public AudioClip difficultyUpClip;
	public AudioClip difficultyDownClip;
	private int difficulty;
	
	public Garage garage;
	public Texts text;
	public bool showText;
	public int minDifficulty;
	public int maxDifficulty;
	public int Difficulty {
		get {
			return difficulty;
		}
		set {
			// Values outside the range are clamped, so setting 12 with a max of 10 stores 10.
			difficulty = Mathf.Clamp(value, minDifficulty, maxDifficulty);
		}
	}
	
	public bool Ative {
		set {
			text.Enabled = value;
		}
	}

	void Start () {	
	}
	
	public void Configure(int difficulty) {
		Difficulty = difficulty;
		UpdateTextGO(Difficulty);
	}
	
	private void UpdateTextGO(int difficulty) {
		text.Text = difficulty.ToString();
	}
	
	public void DifficultyIncrease() {
		ChangeDifficulty(1);
	}

	public void DifficultyDown() {
		ChangeDifficulty(-1);	
	}
	


	public void ChangeDifficulty(int difference) {
		if(difference != 0) {
			int previousDifficutly = Difficulty;
			Difficulty = Difficulty + difference;
			// The garage is notified only when the clamp let the value move. A step past either
			// bound makes no call: at a max of 10, adding 1 leaves 10 and nothing fires.
			if(previousDifficutly != Difficulty) {
				OnDifficultyChange(difficultyUpClip, previousDifficutly > Difficulty ? Garage.ListenerType.DIFFICULTY_DECREASE : Garage.ListenerType.DIFFICULTY_INCREASE);
			}
		}
	}

	private void OnDifficultyChange(AudioClip audioClip, Garage.ListenerType direction) {
		UpdateTextGO(Difficulty);
		garage.OnDifficultyChange(Difficulty, direction);
	}
}
