/*
 * Rate-limits skippable ads: ShowAd asks the AdsController singleton for an ad only when more than
 * minutesBetweenAds minutes of real time have passed since the last request. Otherwise it reports
 * ShowResult.Failed to the callback at once.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsAfterGame : MonoBehaviour 
{
	public float minutesBetweenAds;

	public static float timeLastAd;

	public void ShowAd(System.Action<ShowResult> onAddFinished)
	{
		// If the stored time is ahead of the current clock, it is reset to 0 so the gap check
		// cannot block ads indefinitely.
		if(timeLastAd > Time.realtimeSinceStartup){
			timeLastAd = 0;
		}
		
		float timeBetweenAds = minutesBetweenAds * 60f;
		Debug.Log("Seconds Between Ads:" + timeBetweenAds);
		Debug.Log("Time.time:" + Time.realtimeSinceStartup);
		Debug.Log("Time Last Ad:" + timeLastAd);
		if (Time.realtimeSinceStartup - timeLastAd > timeBetweenAds)
		{
			// The timestamp is taken when the ad is requested, so a Failed result from
			// AdsController still starts a new wait.
			timeLastAd = Time.realtimeSinceStartup;
			AdsController.Instance().ShowAd(true, onAddFinished);
			Debug.Log("VIEW AD");
		}
		else
		{
			onAddFinished(ShowResult.Failed);
			Debug.Log("NO AD");
		}
	}
}
