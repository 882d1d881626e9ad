/*
 * Runs a rewarded-ad button that grants one random unlocked bonus tool. Configure shows the button
 * only when some tool is unlocked for the player's adventure progress, the non-skippable zone is
 * ready, and the cooldown has passed. ShowAd plays the ad through AdsController. On a Finished
 * result, onAddFinished stores the tool for the user, spawns an icon that jumps toward jumpTo,
 * refreshes the box and hides the button.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class BonusToolAdsButton : MonoBehaviour 
{	
	public AudioSource audioSourceOpenPresent;
	public AudioSource audioSourceHitBonusTool;
	
	public BonusToolsUnlockment btu;
	
	public BoxBonusTool boxBonusTool;
	
	public GameObject jumpTo;
	
	public GameObject bonusToolPrefab;
	
	public float minutesBetweenShow;
	
	/// <summary>
	/// Static, so the cooldown is shared by every button instance and across scene loads; 0 means
	/// no reward has been given yet.
	/// </summary>
	public static float timeLastShow;
	

	void Start () 
	{
        this.Configure();
	}
	
	public void Configure()
	{
		bool ato = true;
		
		int progress = LUserLogic.GetProgressOnModeAdventure();

		if(this.btu.GetBonusToolsUnlocked(progress).Count == 0) {
			ato = false;
		}else{
			ato = this.IsShow();
		}
		
		this.gameObject.SetActive(ato);
	}
	
	public bool IsShow()
	{
		if(!Advertisement.isReady(AdsController.notAllowSkippingZone)){
			return false;
		}else{
			// Before any reward has been given, the button shows as soon as an ad is ready.
			if(timeLastShow == 0)
			{
				return true;
			}
		}
		// A stored time ahead of the current clock is cleared so the cooldown cannot last forever.
		if(timeLastShow > Time.time){
			timeLastShow = 0;
		}
		float timeBetweenAds = minutesBetweenShow * 60f;
		Debug.Log("Time.time:" + Time.time);
		Debug.Log("Seconds Between Ads" + timeBetweenAds);
		// Example: with minutesBetweenShow 5 the wait is 300 s, so a reward at 100 s allows the
		// button again after 400 s.
		return Time.time - timeLastShow > timeBetweenAds;
	}
	
	public void ShowAd()
	{
		if(this.audioSourceOpenPresent != null){
			this.audioSourceOpenPresent.Play();
		}

		AdsController.Instance().ShowAd(false, onAddFinished);
	}
	
	public void onAddFinished(ShowResult result)
	{
		// Skipped and Failed results give nothing and leave both the button and the cooldown
		// unchanged.
		if(result.Equals(ShowResult.Finished)){
			this.GiveBonus();
			timeLastShow = Time.time;
			this.gameObject.SetActive(false);
		}
	}
	
	
	void GiveBonus()
	{
		int progress = LUserLogic.GetProgressOnModeAdventure();
		BonusTool.BonusToolType type = this.btu.GetRandomBonusToolUnlocked(progress);
		// A NONE result grants nothing and spawns no icon.
		if(type != BonusTool.BonusToolType.NONE){
			GiveBonus(type,1);
			GiveBonusUI (type,1);
			
			this.boxBonusTool.UpdateGOWithUserBonus();
		}
	}
	
	void GiveBonus(BonusTool.BonusToolType bonusType, int quantity)
	{
		LUserLogic.AddBonusTool((int) bonusType, false, quantity);
	}
	
	void GiveBonusUI(BonusTool.BonusToolType bonusType, int quantity)
	{
		GameObject objectInstance;
		objectInstance = (GameObject)Instantiate(bonusToolPrefab, transform.position, Quaternion.Euler( 0f, 0f, 0f ));
		JumpIcon(objectInstance, bonusType, quantity);
	}
	
	public void JumpIcon(GameObject bonusTool, BonusTool.BonusToolType bonusType, int quantity)
	{
		// The icon becomes a root object so no parent transform affects its jump.
		bonusTool.gameObject.transform.parent = null;
		JumpToPosition jt = bonusTool.gameObject.GetComponent<JumpToPosition>();
        BonusToolSprite bs = bonusTool.gameObject.GetComponent<BonusToolSprite>();
        BonusTool bt = bonusTool.gameObject.GetComponent<BonusTool>();
		if(bt != null){
			bt.Configure(quantity);
		}
        if (bs != null)
        {
            bs.Configure(bonusType);
        }
		if(jt != null)
		{
			// The icon flies to jumpTo with a 0.4 scale change and is handed the hit sound as
			// audioSourceBeforeDestroy.
			jt.useTransform = true;
			jt.scaleEffect = true;
			jt.scaleDif = 0.4f;
			jt.transformTo = this.jumpTo.transform;
			jt.audioSourceBeforeDestroy = this.audioSourceHitBonusTool;
			jt.Enable();
		}
	}
	
}
