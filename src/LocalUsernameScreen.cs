using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/** Script que mostra o nome do jogador na tela do menu principal. Dependendo da nova interface
 * precisamos mudar o caminho de como é acessado o nome desse Label */
public class LocalUsernameScreen : MonoBehaviour {

	public Text text;

	// Use this for initialization
	void Start () {
		UpdateText ();
		// Reads the name once now and again on each sign event, since sign-in may finish after
		// this starts.
		UserAccount.Instance ().AddListener (UserAccount.ListenerEvent.SIGNEVENT, UpdateText);
	}

	void UpdateText(){
		text.text = LUserLogic.GetName ();
	}

}
