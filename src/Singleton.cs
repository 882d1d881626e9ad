/*
 * Keeps the first instance across scene loads and destroys the whole GameObject of any later copy.
 */
using UnityEngine;

/**
 * Singleton
 */
public class Singleton : MonoBehaviour {
	private static Singleton instance;
	void Awake () {
		if (instance == null){
			instance = this;
			DontDestroyOnLoad(gameObject);
		} else 
		if (instance != this){
			Destroy(gameObject);
		}
	}
}
