using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds references only; the empty Start and Update methods add nothing.
/// </summary>
public class ButtonConfiguration : MonoBehaviour {
	
	public Button button;

	public MonoBehaviour monoBehaviour;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
