/*
 * Shows a message on a TextMesh and destroys its own GameObject at the first touch seen in Update.
 */
using UnityEngine;

public class NotificationController : MonoBehaviour {

	public TextMesh text;

	string message;

	public void Configure(string message) {
		this.message = message;
		UpdateTextGO ();
    }

    void UpdateTextGO() {
		if (text) {
			text.GetComponent<TextMesh> ().text = message;
		}
    }

    void Update() {
        if (InputController.IsTouch()) {
            Destroy (gameObject);
        }
    }
}
