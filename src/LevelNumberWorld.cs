/*
 * Writes a level number as text into the TextMesh on the same GameObject.
 */
using UnityEngine;

public class LevelNumberWorld : MonoBehaviour {

    public void SetLevelNumber(int levelNumber)
    {
        ((TextMesh) gameObject.GetComponent(typeof (TextMesh))).text = levelNumber.ToString();
    }
}
