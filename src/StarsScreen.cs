using UnityEngine;

public class StarsScreen : MonoBehaviour {
	public Texts texts;
	// Use this for initialization
	void Start () {
		// Read once in Start, so later star changes are not reflected here.
		texts.Text = LUserLogic.GetTotalStarsWinned().ToString();
	}
}
