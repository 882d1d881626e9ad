/*
 * Shows the current value of one setting on a Button and arms the button to switch to the next
 * value. The configured states form a cycle: ApplyConfiguration finds the state whose value equals
 * the stored setting, shows its sprite, and gives the button the action and value of the following
 * state. Configure must supply states before LoadAndApplyConfiguration has any effect.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ConfigurationButton : MonoBehaviour {

	public GlobalConfiguration.ConfigurationType type;
	public Button button;
	public IList<IButtonConfigState> buttonStates;
	public bool updateOnConfigurationChange = false;

	/// <summary>
	/// Stored value of the setting, compared with each state's ObjectValue through Equals; if no
	/// state matches, the button is left unchanged.
	/// </summary>
	System.Object atualConfig;

	public void Configure(IList<IButtonConfigState> buttonStates) {
		this.buttonStates = buttonStates;
	}

	// Use this for initialization
	void Start () {
		GlobalConfiguration gc = GlobalConfiguration.Instance ();
		if (updateOnConfigurationChange && gc != null) {
			gc.AddListener (type, LoadAndApplyConfiguration);
		}
	}

	void LoadConfiguration () {
		atualConfig = LUserLogic.GetObjectConfiguration (type);
	}
	
	void ApplyConfiguration() {
        IButtonConfigState atualState = null;
		int atualStateIndex = 0;

		if (buttonStates == null) {
			return;
		}
		for (int i = 0; i < buttonStates.Count; i++) {
			IButtonConfigState buttonState = buttonStates[i];
			if (atualConfig.Equals (buttonState.ObjectValue)) {
				atualState = buttonState;
				atualStateIndex = i;
				break;
			}
		}
		if (button != null && atualState != null) {
			button.spriteRenderer.sprite = atualState.Sprite;
			// With three states and the stored value matching index 2, (2 + 1) % 3 selects index
			// 0, so the cycle wraps from last to first.
			button.action = buttonStates[(atualStateIndex + 1) % buttonStates.Count].Action;
			System.Object nextStateObj = buttonStates[(atualStateIndex + 1) % buttonStates.Count].ObjectValue;
			// The argument pairs the setting's enum value as an int with the value to switch to.
			button.arg = new IntObject((int)this.type, nextStateObj);
		}
    }

    public void LoadAndApplyConfiguration() {
		LoadConfiguration ();
		ApplyConfiguration ();
	}
}
