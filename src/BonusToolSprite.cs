/*
 * Sets the linked BonusTool's sprite to the sprites entry matched to the given tool type, using
 * BonusToolTypeSprite's lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusToolSprite : MonoBehaviour 
{
	public BonusTool bonusTool;
	
	public List<BonusToolTypeSprite> sprites;

	public void Configure(BonusTool.BonusToolType bonuType)
	{
		bonusTool.Sprite = BonusToolTypeSprite.GetBonusToolSpriteByBonuToolType(bonuType, sprites).sprite;
	}
}
