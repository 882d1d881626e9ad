using UnityEngine;

/// <summary>
/// At start, fills the texts with the localized word for the key.
/// </summary>
public class TextsWordKey : MonoBehaviour {
	public Texts texts;
	public MultiLanguageSupport.WordKey key;
	
	
	void Start () {
		texts.Text = MultiLanguageSupport.Instance().GetWord(key);
	}
	
	void Update () {
	
	}
}
