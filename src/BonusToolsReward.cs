/*
 * Decides which bonus tools a finished level awards. CalculateReward copies the Inspector reward
 * tables into temp lists. It then clears restrictions when the game is completed, or else drops
 * rewards whose first-time-played or first-time-won condition this play did not meet. A reward
 * tied to the level number is preferred, falling back to one matching the stars won, or 0 stars if
 * the level was not passed. That reward fires with its percent probability, and the tools are
 * tallied into a dictionary keyed by tool type.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusToolsReward : MonoBehaviour {
	
	public BonusToolsUnlockment bonusToolsUnlockment;
	
	public List<BonusToolRewardStars> RewardsByStars;
	public List<BonusToolRewardLevelNumber> RewardsByLevel;
	
	public List<BonusToolRewardStars> rewardsByStarsTemp;
	public List<BonusToolRewardLevelNumber> rewardsByLevelTemp;
	
	/// <summary>
	/// Set by whichever instance ran Awake last.
	/// </summary>
	public static BonusToolsReward instance;
	
	public Dictionary<int, BonusToolLUser> CalculateReward(LevelPlayed levelPlayed)
	{
		// Work is done on copies because later steps change restrictions, filter entries and
		// overwrite RANDOM types, which would otherwise alter the configured tables.
		this.rewardsByStarsTemp = new List<BonusToolRewardStars>();
		foreach(BonusToolRewardStars brs in this.RewardsByStars){
			this.rewardsByStarsTemp.Add(new BonusToolRewardStars(brs));
		}
		this.rewardsByLevelTemp = new List<BonusToolRewardLevelNumber>();
		foreach(BonusToolRewardLevelNumber brs in this.RewardsByLevel){
			this.rewardsByLevelTemp.Add(new BonusToolRewardLevelNumber(brs));
		}
		if(levelPlayed.gameCompleted)
		{
			this.RemoveRestrictionsOfRewards();
		}else{
			this.RemoveRewardsThatFailOnRestrictions(levelPlayed);
		}
		List<BonusTool.BonusToolType> listBonusTool = null;
		Dictionary<int, BonusToolLUser> rewards = new Dictionary<int, BonusToolLUser>();
		
		listBonusTool = CalculateRewardBySearch(levelPlayed.starsWinned, levelPlayed.level.LevelNumber, levelPlayed.passed, levelPlayed.relativeProgress);
		
		if(listBonusTool != null){
			foreach(BonusTool.BonusToolType bt in listBonusTool)
			{
				// Example: a list [PAINT_CAR, PAINT_CAR, EXTRA_TIME] becomes {102: quantity 2,
				// 105: quantity 1}.
				if(rewards.ContainsKey((int) bt)) 
				{
					rewards[(int) bt] = new BonusToolLUser((int) bt, rewards[(int) bt].Quantity + 1); 
				}else{
					rewards[(int) bt] = new BonusToolLUser((int) bt, 1); 
				}
				
				// NewTool is reassigned on each pass for a type, but every pass gets the same
				// inputs, so the result is stable.
				bool isNewTool = this.bonusToolsUnlockment.IsUnlockementLevel(levelPlayed.relativeProgress, bt);

                rewards[(int)bt].NewTool = isNewTool;
				
			}
		}
		
		// The temp lists only hold data during a single call.
		this.rewardsByStarsTemp = null;
		this.rewardsByLevelTemp = null;
		return rewards;
	}
	
	private List<BonusTool.BonusToolType> CalculateRewardBySearch(int starsWinned, int levelNumber, bool passed, int progress)
	{
		List<BonusTool.BonusToolType> ret = null;
		// Level-number entries take priority over star entries.
		BonusToolReward reward = GetRewardBossLevelByLevelNumber(levelNumber);
		if(reward == null){
			// A level that was not passed looks up the entry for 0 stars.
			reward = GetRewardRegularLevelByStars(passed ? starsWinned : 0);
		}
		
		// The result stays null when no entry matches or the roll fails; the caller then awards
		// nothing.
		if(reward != null && IsProbrablity(reward.probablity)){
			ret = new List<BonusTool.BonusToolType>();
			foreach(BonusToolQuantity btq in reward.bonusTools){
				if(btq.type == BonusTool.BonusToolType.RANDOM){
					// Each RANDOM entry is resolved once, so quantity 3 gives three of the same
					// tool. The change lands on the temp copy, leaving the configured RANDOM for
					// the next call.
					btq.type = this.GetRandomUnlockedBonusTool(progress);
				}
				if(btq.type != BonusTool.BonusToolType.NONE){
					for(int i = 0; i < btq.quantity; i++){
                        ret.Add(btq.type);
					}
				}
			}
		}
		
		return ret;
	}
	
	private bool IsProbrablity(int prob)
	{
		// Range(0,100) yields 0 to 99, so prob 30 succeeds for 30 of 100 values, 0 never succeeds
		// and 100 or more always does.
		int random = UnityEngine.Random.Range(0,100);
		return random < prob;
	}
	
	private List<BonusTool.BonusToolType> GetRandomUnlockedBonusTools(int quantity, int progress)
	{
		List<BonusTool.BonusToolType> bonusToolsUnlocked = bonusToolsUnlockment.GetBonusToolsUnlocked(progress);
		List<BonusTool.BonusToolType> ret = new List<BonusTool.BonusToolType>();
		if(bonusToolsUnlocked.Count > 0){
		
			for(int i = 0; i < quantity; i++){
				// Integer Range excludes its max, so every index of the unlocked list can be
				// picked.
				int random = UnityEngine.Random.Range(0,bonusToolsUnlocked.Count);
				ret.Add(bonusToolsUnlocked[random]);
			}
			
		}
		return ret;
	}
	
	private BonusTool.BonusToolType GetRandomUnlockedBonusTool(int progress)
	{
		List<BonusTool.BonusToolType> bts = this.GetRandomUnlockedBonusTools(1, progress);
		// NONE is returned when nothing is unlocked at this progress.
		if(bts.Count != 0){
			return bts[0];
		}else{
			return BonusTool.BonusToolType.NONE;
		}
	}
	
	private void RemoveRestrictionsOfRewards() 
	{
		foreach(BonusToolRewardStars btrs in rewardsByStarsTemp){
			btrs.restrition = Restriction.NONE;
		}
		foreach(BonusToolRewardLevelNumber btrs in rewardsByLevelTemp){
			btrs.restrition = Restriction.NONE;
		}
	}
	
	private void RemoveRewardsThatFailOnRestrictions(LevelPlayed gamePlayed)
	{
		List<BonusToolRewardStars> btrs = new List<BonusToolRewardStars>();
		List<BonusToolRewardLevelNumber> btrln = new List<BonusToolRewardLevelNumber>();
		foreach(BonusToolRewardStars reward in this.rewardsByStarsTemp){
			// The empty branches drop rewards that need a first play or first win this play did
			// not have; every other entry is kept.
			if(reward.restrition == Restriction.FIRST_TIME_PLAYED && !gamePlayed.firstTimeLevelPlayed){
			}else if(reward.restrition == Restriction.FIRST_TIME_WINNED && !gamePlayed.firstTimeLevelWinned){
			}else{
				btrs.Add(reward);
			}
		}
		foreach(BonusToolRewardLevelNumber reward in this.rewardsByLevelTemp){
			if(reward.restrition == Restriction.FIRST_TIME_PLAYED && !gamePlayed.firstTimeLevelPlayed){
			}else if(reward.restrition == Restriction.FIRST_TIME_WINNED && !gamePlayed.firstTimeLevelWinned){
			}else{
				btrln.Add(reward);
			}
		}
		this.rewardsByStarsTemp = btrs;
		this.rewardsByLevelTemp = btrln;
	}
	
	private BonusToolReward GetRewardRegularLevelByStars(int starsWinned)
	{
		foreach(BonusToolRewardStars bt in this.rewardsByStarsTemp){
			// The first matching entry wins; later duplicates are ignored.
			if(bt.Search == starsWinned)
			{
				return bt;
			}
		}
		
		return null;
	}
	
	private BonusToolReward GetRewardBossLevelByLevelNumber(int levelNumber)
	{
		foreach(BonusToolRewardLevelNumber bt in this.rewardsByLevelTemp){
			if(bt.Search == levelNumber)
			{
				return bt;
			}
		}
		return null;
		
	}
	
	public static BonusToolsReward Instance(){
		return instance;
	}
	
	void Awake(){
		instance = this;
	}
	
	[System.Serializable]
	public abstract class BonusToolReward
	{
		public Restriction restrition;
		public List<BonusToolQuantity> bonusTools;
		public int probablity;
		
		/// <summary>
		/// Deep copy: bonusTools entries are cloned too, because CalculateRewardBySearch writes to
		/// them.
		/// </summary>
		public BonusToolReward(BonusToolReward bonusToolsReward)
		{
			this.restrition = bonusToolsReward.restrition;
			this.bonusTools = new List<BonusToolQuantity>();
			foreach(BonusToolQuantity btq in bonusToolsReward.bonusTools){
				this.bonusTools.Add(new BonusToolQuantity(btq));
			}
			this.probablity = bonusToolsReward.probablity;
		}
		
		public BonusToolReward(){
			
		}
		
		/// <summary>
		/// The key matched against stars won or against level number, depending on the subclass.
		/// </summary>
		public abstract int Search { get; }
	}
	
	[System.Serializable]
	public class BonusToolRewardStars : BonusToolReward
	{
		public int starsWinned;
		
		public BonusToolRewardStars(BonusToolRewardStars bonusToolRewardStars): base(bonusToolRewardStars)
		{
			this.starsWinned = bonusToolRewardStars.starsWinned;
		}
		
		public BonusToolRewardStars(){
			
		}
		
		public override int Search
		{
            get { return this.starsWinned; }
		}
	}
	
	[System.Serializable]
	public class BonusToolRewardLevelNumber : BonusToolReward
	{
		public int levelNumber;
		
		public BonusToolRewardLevelNumber(BonusToolRewardLevelNumber bonusToolRewardLevelNumber): base(bonusToolRewardLevelNumber)
		{
			this.levelNumber = bonusToolRewardLevelNumber.levelNumber;
		}
		
		public BonusToolRewardLevelNumber()
		{
			
		}
		
		public override int Search
		{
            get { return this.levelNumber; }
		}
	}
	
	[System.Serializable]
	public class BonusToolQuantity {
		public BonusTool.BonusToolType type;
		public int quantity;
		public bool newTool;
		
		public BonusToolQuantity(BonusToolQuantity bonusToolQuantity)
		{
			this.type = bonusToolQuantity.type;
			this.quantity = bonusToolQuantity.quantity;
			this.newTool = bonusToolQuantity.newTool;
		}
		
		public BonusToolQuantity()
		{
			
		}
	}
	
	
	public enum Restriction
	{
		/// <summary>
		/// NONE places no condition on the reward.
		/// </summary>
		NONE = -1, 
		FIRST_TIME_WINNED = 0,
		FIRST_TIME_PLAYED = 1
	}
}
