/*
 * Shows credits text on the GUIText, starting with page one; two buttons switch pages and Escape
 * loads the Menu scene.
 */
using UnityEngine;

public class Credits : MonoBehaviour {
	
	public TextAsset creditsAsset1;
	public TextAsset creditsAsset2;
	
	private MultiLanguageSupport mul;
	// Use this for initialization
	void Start () {
	    GetComponent<GUIText>().text = creditsAsset1.text;
	}
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Menu");
		}
	}
	
	void OnGUI() {
		onGUICredits();
	}
	
	void onGUICredits(){
		// Buttons are sized from the screen: 10% wide, 8% high, 88% down, at 70% and 81% across.
		if ( GUI.Button( new Rect( (Screen.width*0.7f), (Screen.height*0.88f), (Screen.width*0.1f), (Screen.height*0.08f) ), "1") )
		{
			GetComponent<GUIText>().text=creditsAsset1.text;
		}
		
		if ( GUI.Button( new Rect( (Screen.width*0.81f), (Screen.height*0.88f), (Screen.width*0.1f), (Screen.height*0.08f) ), "2") )
		{
			GetComponent<GUIText>().text=creditsAsset2.text;
		}
	}
}
