/*
 * Applies configuration changes sent as actions whose argument is a key and value, stores them
 * through LUserLogic, and notifies listeners registered for that configuration type. Awake
 * publishes the instance returned by Instance(), and Start makes every listener fire again when
 * the user account raises its sign event.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GlobalConfiguration : MonoBehaviour, IController
{
	public enum ConfigurationType : int{
		SOUND = 0,
		MUSIC = 1,
		LANGUAGE = 2,
		HIDE_TUTORIALS = 3,
		LEVELS_RAIL_POSITION=4
	};
	
	/// <summary>
	/// Maps the device language to one MultiLanguageSupport accepts.
	/// </summary>
	public SystemLanguage UserLanguage{
		get{
			return MultiLanguageSupport.Instance().GetValidLanguage(Application.systemLanguage);
		}
	}
	List<IntObject> defaultConfigurations;
	/// <summary>
	/// Built once on first access, so the language default is fixed then; defaults are sound and
	/// music off, tutorials not hidden and rail position 6.
	/// </summary>
	public List<IntObject> DefaultConfiguration{
		get{
			if(defaultConfigurations == null){
				defaultConfigurations = new List<IntObject>();
				defaultConfigurations.Add(new IntObject((int)ConfigurationType.SOUND, false));
				defaultConfigurations.Add(new IntObject((int)ConfigurationType.MUSIC, false));
				defaultConfigurations.Add(new IntObject((int)ConfigurationType.LANGUAGE, UserLanguage));
				defaultConfigurations.Add(new IntObject((int)ConfigurationType.HIDE_TUTORIALS, false));
				defaultConfigurations.Add(new IntObject((int)ConfigurationType.LEVELS_RAIL_POSITION, 6));
			}
			
			return defaultConfigurations;
		}
	}

	public ListenersGroupsTrigger<ConfigurationType> OnConfigurationChangeListeners;
	
	/// <summary>
	/// The action type is ignored; arg must be an IntObject whose key is a ConfigurationType value,
	/// or the cast throws. Always returns true.
	/// </summary>
	public virtual bool DoAction(ActionType action, object arg){
		IntObject intObject = (IntObject) arg;
		SetConfiguration((ConfigurationType) intObject.key, intObject.value);
		return true;		
	}
	
	private void SetConfiguration(ConfigurationType type, object arg){
		LUserLogic.SetConfiguration(type, arg);
		TriggerListeners(type);
	}
	
	/// <summary>
	/// Listeners are grouped by configuration type; the group container is created on first
	/// registration.
	/// </summary>
	public void AddListener(ConfigurationType configType, Action listener){
		if(OnConfigurationChangeListeners == null){
			OnConfigurationChangeListeners = new ListenersGroupsTrigger<ConfigurationType>();
		}
		
		OnConfigurationChangeListeners.AddListener(configType, listener);
	}
	
	/// <summary>
	/// Does nothing when no listener has been registered yet.
	/// </summary>
	public void TriggerListeners(ConfigurationType configType){
		if(OnConfigurationChangeListeners != null){
			OnConfigurationChangeListeners.TriggerListeners(configType);
		}
	}
	
	public void TriggerAllListeners(){
		if(OnConfigurationChangeListeners != null){
			OnConfigurationChangeListeners.TriggerAllListeners();
		}
	}
	
	private static GlobalConfiguration globalConfiguration;
	public static GlobalConfiguration Instance(){
		return globalConfiguration;
	}

	/// <summary>
	/// Instance() is null until some Awake runs, and a later instance replaces the earlier one.
	/// </summary>
	void Awake(){
		globalConfiguration = this;
	}
	
	void Start(){
		UserAccount.Instance().AddListener(UserAccount.ListenerEvent.SIGNEVENT, TriggerAllListeners);
	}
}
