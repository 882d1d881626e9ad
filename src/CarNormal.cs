/*
 * Shows a normal car's sprite for a direction; the sprite index must be within that direction's
 * sprite array.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarNormal : MonoBehaviour {
	public SpriteRenderer spriteRenderer;
	public List<DirectionSprites> sprites;
	
	public void Configure(Direction direction, int sprite) {
		gameObject.SetActive(true);

		spriteRenderer.sprite = DirectionSprites.GetDirectionSpriteByDirection(direction, sprites).sprites[sprite];
	}
}
