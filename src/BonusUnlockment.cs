/*
 * Defines progress thresholds at which bonus effects and bonus tools unlock, and a scene component
 * that queries a list of tool thresholds. Each entry unlocks once progress reaches its level;
 * BonusToolsUnlockment filters its list by progress, draws random tools from all or only unlocked
 * entries, and finds entries by tool type with a linear search.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class BonusUnlockment{
	public int level;
	
	/// <summary>
	/// The threshold is inclusive: with level 3, progress 3 or more counts as unlocked.
	/// </summary>
	public bool IsBonusUnlocked(int progress){
		return progress >= level;
	}
	
	/// <summary>
	/// True only on the exact unlock level, for example progress 3 with level 3, but not 4.
	/// </summary>
	public bool IsUnlockementLevel(int level){
		return level == this.level;
	}
}

[Serializable]
public class BonusEffectUnlockment: BonusUnlockment{
	public Level.Bonu.BonusKind type;
}

[Serializable]
public class BonusToolUnlockment: BonusUnlockment{
	public BonusTool.BonusToolType type;
}

/// <summary>
/// Bonus tools unlockment.
/// </summary>
public class BonusToolsUnlockment: MonoBehaviour{
	public List<BonusToolUnlockment> bonusToolsUnlockment;
	
	public List<BonusTool.BonusToolType> GetBonusToolsUnlocked(int progress){
		List<BonusTool.BonusToolType> bonusToolsUnlocked = new List<BonusTool.BonusToolType>();
		
		foreach(BonusToolUnlockment bonus in bonusToolsUnlockment){
			if(bonus.IsBonusUnlocked(progress)){
				bonusToolsUnlocked.Add(bonus.type);
			}
		}
		
		return bonusToolsUnlocked;
	}
	
	/// <summary>
	/// Draws from every configured tool whatever the progress; an empty list yields NONE.
	/// </summary>
	public BonusTool.BonusToolType GetRandomBonusTool(){
		if(bonusToolsUnlockment.Count == 0){
			return BonusTool.BonusToolType.NONE;
		}
		
		int number = UnityEngine.Random.Range(0, bonusToolsUnlockment.Count);
		return bonusToolsUnlockment[number].type;
	}
	
	/// <summary>
	/// Integer Random.Range excludes its upper bound, so three unlocked tools give index 0, 1 or 2;
	/// no unlocked tool yields NONE.
	/// </summary>
	public BonusTool.BonusToolType GetRandomBonusToolUnlocked(int progress){
		List<BonusTool.BonusToolType> bonusToolsUnlocked = GetBonusToolsUnlocked(progress);
		
		if(bonusToolsUnlocked.Count == 0){
			return BonusTool.BonusToolType.NONE;
		}
		
		int number = UnityEngine.Random.Range(0, bonusToolsUnlocked.Count);
		return bonusToolsUnlocked[number];
	}

	/// <summary>
	/// Returns -1 when the type has no entry in the list.
	/// </summary>
	public int GetUnclockmentLevelByType(BonusTool.BonusToolType tpye){
		BonusToolUnlockment bonus = GetBonusToolUnlockByType(tpye);
		
		if(bonus == null){
			return -1;
		}else{
			return bonus.level;
		}
	}

	public bool IsUnlockementLevel(int progress, BonusTool.BonusToolType tpye){
		BonusToolUnlockment bonus = GetBonusToolUnlockByType(tpye);
		
		if(bonus == null){
			return false;
		}else{
			return bonus.IsUnlockementLevel(progress);
		}
	}
	
	public bool IsBonusUnlocked(int progress, BonusTool.BonusToolType tpye){
		BonusToolUnlockment bonus = GetBonusToolUnlockByType(tpye);
		
		if(bonus == null){
			return false;
		}else{
			return bonus.IsBonusUnlocked(progress);
		}
	}
	
	/// <summary>
	/// Returns the first entry of the given type, so later duplicates are never seen; null when
	/// none matches.
	/// </summary>
	private BonusToolUnlockment GetBonusToolUnlockByType(BonusTool.BonusToolType type){
		foreach(BonusToolUnlockment au in bonusToolsUnlockment){
			if(type.Equals(au.type)){
				return au;
			}
		}
		
		return null;
	}
}
