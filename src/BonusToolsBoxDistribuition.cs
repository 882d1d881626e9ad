/*
 * Lays out the bonus tools currently shown in the box. Each time the box notifies its listeners,
 * it picks the position list configured for that number of icons and moves each icon to its slot,
 * animated or not.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusToolsBoxDistribuition : MonoBehaviour 
{
	public BoxBonusTool boxBonusTool;
	
	public List<QuantityPositions> qtPositions;
	
	public bool animations;
	public float speedAnimations;

	void Start () 
	{
		boxBonusTool.AddListener(UpdateGO);
	}
	
	public void UpdateGO()
    {
		
		List<BonusTool> bonusToolsShowed = this.boxBonusTool.BonusToolsShowed;
		QuantityPositions quantityListPositions = GetPositionsListByQuantity(bonusToolsShowed.Count);
		// Icons beyond the slot count of the chosen list keep their current position.
		for(int i = 0; i < bonusToolsShowed.Count && i < quantityListPositions.positions.Count; i++){
			BonusTool bt = bonusToolsShowed[i];
			Vector3 position = quantityListPositions.positions[i];
			bt.MoveTo(position, this.animations, this.speedAnimations);
		}
	}
	
	private QuantityPositions GetPositionsListByQuantity(int qt)
	{
		foreach(QuantityPositions qp in this.qtPositions)
		{
			if(qt == qp.quantity){
				return qp;
			}
		}
		// When no layout matches the icon count, the first configured layout is used.
		return this.qtPositions[0];
	}
	
	[System.Serializable]
	public class QuantityPositions
	{
		public int quantity;
		public List<Vector3> positions;
	}
}
