/*
 * When GlobalConfiguration reports a change of the chosen type, calls the method named
 * restartMethod on the given script through reflection.
 */
using UnityEngine;
using System.Reflection;

public class RestartOnConfigurationChange : MonoBehaviour {

	public MonoBehaviour script;

	public GlobalConfiguration.ConfigurationType type;

	public string restartMethod;
	private MethodInfo dynMethod;

	void Start () {
		GlobalConfiguration gc = GlobalConfiguration.Instance();
		if (gc != null) {
			gc.AddListener(type, OnConfigurationChange);
			// Public and non-public instance methods are found. A misspelled restartMethod leaves
			// dynMethod null.
			dynMethod = script.GetType().GetMethod(restartMethod, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		}
	}

	private void OnConfigurationChange() {
		// Passes null as the argument list, so the named method must take no parameters.
		dynMethod.Invoke(script, null);
	}
}
