/*
 * A clickable sprite that sends its configured action and argument to a controller when the mouse
 * is released over it, plays its sound, and fires animator triggers for hover and enable changes.
 * Start finds the controller component named by scriptControllerName on the assigned GameObject,
 * or on the object named gameObjectName when none is assigned.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public SpriteRenderer spriteRenderer;
	public Animator animator;
	public AudioSource audioSource;
	
	public ActionType action;
	public string argString;
	public object arg;
	
	public GameObject gameObjectController;
	public string gameObjectName;
	public string scriptControllerName;
	
	private IController iController;
	private bool reset = false;
	private bool enter = false;
	
	public bool Ative{
		set{
			if(value == false){
				DoAnimation("Disable");
			}else{
				DoAnimation("Enable");
			}
		}
	}
	
	public void Start(){
		// Start always overwrites arg with the inspector string, so any arg set earlier is
		// replaced.
		arg = argString;
		
		if(gameObjectController == null){
			iController = InterfaceGOHelper.FindController(gameObjectName, scriptControllerName);
		}else{
			iController = InterfaceGOHelper.FindController(gameObjectController, scriptControllerName);
		}
	}

	void Update(){
		if(reset){
			// Runs on the frame after a handled click and resets the input axes once.
			Input.ResetInputAxes();
			reset = false;
		}
	}
	
	public void OnMouseUp(){
		// enter is cleared on mouse exit, so releasing after dragging off the button sends
		// nothing.
		if(iController != null && enter){
			iController.DoAction(action, arg);
			reset = true;
			Debug.Log("action:"+action);
			if(audioSource != null){
				audioSource.Play();
			}
		}
		
		Debug.Log("icontroller:"+iController);
	}
	
	public void OnMouseEnter(){
		enter = true;
		DoAnimation("MouseEnter");
	}
	
	public void OnMouseExit(){
		enter = false;
		DoAnimation("MouseExit");
	}
	
	private void DoAnimation(string trigger){
		if(animator != null){
			animator.SetTrigger(trigger);
		}
	}
}
