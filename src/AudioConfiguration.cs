/*
 * Mutes registered AudioSource components according to the stored music and sound settings. It
 * re-applies those settings whenever the global configuration reports a MUSIC or SOUND change.
 * Awake publishes the component as the static instance, and Start reads the settings and
 * subscribes to both changes. AddAudioSource files sources under a setting and mutes each at once
 * from the cached flag, loading the flags first if they are not there yet.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioConfiguration : MonoBehaviour {

	/// <summary>
	/// Sources grouped by the setting that controls them; created on the first AddAudioSource, so
	/// it stays null if nothing registers and ApplyConfiguration then does nothing.
	/// </summary>
	private Dictionary<GlobalConfiguration.ConfigurationType, List<AudioSource>> audios;
	/// <summary>
	/// Cached flag per setting, read from LUserLogic; each flag is copied straight into
	/// AudioSource.mute.
	/// </summary>
	private Dictionary<GlobalConfiguration.ConfigurationType, bool> configurations;

	public Dictionary<GlobalConfiguration.ConfigurationType, List<AudioSource>> audiosConfigureMe;

	// Use this for initialization
	void Start () {
		LoadConfiguration ();
		GlobalConfiguration gc = GlobalConfiguration.Instance ();
		if (gc != null) {
			gc.AddListener (GlobalConfiguration.ConfigurationType.MUSIC, LoadAndApplyConfiguration);
			gc.AddListener (GlobalConfiguration.ConfigurationType.SOUND, LoadAndApplyConfiguration);
		}
	}

	void LoadConfiguration() {
		if (configurations == null) {
			configurations = new Dictionary<GlobalConfiguration.ConfigurationType, bool> ();
		}
		configurations [GlobalConfiguration.ConfigurationType.MUSIC] = LUserLogic.GetBoolConfiguration (GlobalConfiguration.ConfigurationType.MUSIC);
		configurations [GlobalConfiguration.ConfigurationType.SOUND] = LUserLogic.GetBoolConfiguration (GlobalConfiguration.ConfigurationType.SOUND);
	}

	void ApplyConfiguration() {
		if (audios == null) {
			return;
		}

		foreach(KeyValuePair<GlobalConfiguration.ConfigurationType, List<AudioSource>> entry in audios) {
			foreach(AudioSource audio in entry.Value) {
				// Only MUSIC and SOUND are loaded into configurations, so every key in audios must
				// be one of those two for this lookup to find an entry.
				audio.mute = configurations [entry.Key];
			}
		}
	}

	public void LoadAndApplyConfiguration() {
		LoadConfiguration ();
		ApplyConfiguration ();
	}

	public void AddAudioSource(GlobalConfiguration.ConfigurationType configType, AudioSource[] audioSources) {
		if (audios == null) {
			audios = new Dictionary<GlobalConfiguration.ConfigurationType, List<AudioSource>>();
		}
		if (!audios.ContainsKey (configType)) {
			audios [configType] = new List<AudioSource>();
		}
		// AddAudioSource may be called before this component's Start has run, so the flags are
		// loaded on demand here.
		if (configurations == null) {
			LoadConfiguration();
		}
		audios [configType].AddRange (audioSources);

		foreach (AudioSource audio in audioSources) {
			audio.mute = configurations [configType];
		}
	}

	static AudioConfiguration audioConfiguration;

	public static AudioConfiguration Instance(){
		return audioConfiguration;
	}

	void Awake () {
		audioConfiguration = this;
	}
}
