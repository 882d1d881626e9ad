/*
 * Keeps one persistent wrapper around Unity Ads. The first instance to Awake becomes the static
 * singleton, survives scene loads and initializes the service; later copies destroy their own
 * GameObject. ShowAd picks a zone by whether skipping is allowed and shows the ad only if that
 * zone is ready. It forwards the result to an optional callback, or reports Failed immediately
 * when the zone is not ready.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour
{
	public const string appId = "YOUR_GAME_ID";
	public const bool testMode = false;
	
	public const string allowSkippingZone = "defaultZone";
	public const string notAllowSkippingZone = "rewardedVideoZone";
	
	static AdsController instance;
	
	
	/// <summary>
	/// Returns null until some AdsController has run Awake.
	/// </summary>
	public static AdsController Instance(){
		return instance;
	}
	
	void Awake() 
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
			InitAds();
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}
	
	public void ShowAd(bool allowsSkipping, System.Action<ShowResult> resultCallback)
	{
		string zoneId = allowsSkipping ? allowSkippingZone : notAllowSkippingZone;
		// Initialization is checked again so a show request still starts it if it had not happened
		// yet.
		InitAds();
		if (Advertisement.isReady (zoneId)) {
			var options = new ShowOptions {
				pause = true,
				resultCallback = result => {
					if(resultCallback != null) resultCallback(result);
				}
			};
			Advertisement.Show (zoneId, options);
		} else {
			if(resultCallback != null) resultCallback(ShowResult.Failed);
		}
	}
	
	public void ShowAd(bool allowsSkipping){
		ShowAd(allowsSkipping, null);
	}
	
	void InitAds(){
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize (appId, testMode);
		}
	}
}
