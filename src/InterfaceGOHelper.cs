/*
 * Finds a component on a GameObject by its type name and returns it as a controller, fade or
 * constraint interface. Lookups by object name first use GameObject.Find; a missing object yields
 * null.
 */
using UnityEngine;

public class InterfaceGOHelper {
	public static IController FindController(string name){
		return FindController(name, name);
	}

	public static IController FindController(string gameObjectName, string scriptControllerName){
		return FindInterfaceOfGO<IController>(gameObjectName, scriptControllerName);
	}
	
	public static IController FindController(GameObject gameObject, string scriptControllerName){
		return FindInterfaceOfGO<IController>(gameObject, scriptControllerName);
	}
	
	public static IFade FindFadeScreen(GameObject gameObject, string scriptControllerName){
		return FindInterfaceOfGO<IFade>(gameObject, scriptControllerName);
	}
	
	public static IConstraint FindConstraint(GameObject gameObject, string scriptControllerName){
		return FindInterfaceOfGO<IConstraint>(gameObject, scriptControllerName);
	}

	public static T FindInterfaceOfGO<T>(string gameObjectName, string scriptControllerName) where T : class, Interface {
		GameObject go = GameObject.Find(gameObjectName);
		return FindInterfaceOfGO<T>(go, scriptControllerName);
	}
	
	public static T FindInterfaceOfGO<T>(GameObject gameObject, string scriptControllerName) where T : class, Interface {
		if (gameObject != null) {
			// A name with no matching component yields null, which casts to null; a component that
			// does not implement T makes the cast throw InvalidCastException.
			return (T) (object) gameObject.GetComponent(scriptControllerName);
		} 
		else {
			return null;
		}
	}
}
