/*
 * Plays each shown bonus tool's win effect in turn, effectsInterval seconds apart, starting with
 * the first at once. It can also trigger unlock effects on the same list, and EffectTime gives the
 * span of the whole sequence.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusToolsWinnedEffect : MonoBehaviour 
{
	public BoxBonusTool boxBonusTool;
	
	List<BonusTool> btobToShow;
	
	int atualIndex;
	
	public float effectsInterval;
	
	public float EffectTime
	{
		get
		{
			return this.effectsInterval * this.btobToShow.Count;
		}
	}
	
	public void DoWinEffect()
	{
		this.btobToShow = this.boxBonusTool.BonusToolsShowed;
		
		if(this.btobToShow.Count != 0){
			this.atualIndex = 0;
			
			InvokeRepeating("DuWinEffect", 0, effectsInterval);
		}
	}
	
	void DuWinEffect()
	{
		// Past the last icon the repeating call cancels itself.
		if(this.atualIndex >= this.btobToShow.Count)
		{
			CancelInvoke("DuWinEffect");
			return;
		}
		this.btobToShow[atualIndex].DoWinEffect();
		atualIndex++;
	}
	
	public void DoUnlockEffect()
	{
		// Needs DoWinEffect to have run first, since btobToShow is only set there.
		for(int i = 0; i < btobToShow.Count; i++)
		{
			btobToShow[i].DoUnlockEffect();
		}
	}
}
