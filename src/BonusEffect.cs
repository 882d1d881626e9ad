/*
 * Shows a bonus icon and, once its car is swiped, sends it to a target chosen by the game's
 * handler for its bonus kind. BonusEffectBox drives it: Configure sets the kind and sprite, then
 * SetRoad and PerformBonus run after the slide. When JumpToPosition finishes, the single
 * registered listener receives this effect and the road stored by PerformBonus.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class BonusEffect : MonoBehaviour {

	public GameObject directionEffectPrefab;

	public QueueRoad queue;
	public List<BonuTypeSprite> sprites;
	public List<BonuTypeDirectionSprite> spritesOnPerformEffect;
	public SpriteRenderer spriteRenderer;

	private Action<BonusEffect, Road> OnBonusActiveted;

	private Level.Bonu.BonusKind bonusType;
	private IList<Level.Bonu.BonusKind> bonusTypes;
	private Road road;

	/// <summary>
	/// The setter also swaps the sprite; if the list has no entry for the kind, the previous sprite
	/// stays.
	/// </summary>
	public Level.Bonu.BonusKind BonusType {
		get {
			return bonusType;
		}
		set {
			bonusType = value;
			BonuTypeSprite bonuTypeSprite = 
				BonuTypeSprite.GetBonuTypeSpriteByBonuType (value, sprites);
			
			if (bonuTypeSprite != null)
			{
				spriteRenderer.sprite = BonuTypeSprite.GetBonuTypeSpriteByBonuType (value, sprites).sprite;
			}
		}
	}

	

	public void Configure(Level.Bonu.BonusKind bonusType, bool onSpawn) {
		this.BonusType = bonusType;
	}

	/// <summary>
	/// Replaces any earlier listener; only one is kept.
	/// </summary>
	public void AddListener(Action<BonusEffect, Road> OnBonusActiveted) {
		this.OnBonusActiveted = OnBonusActiveted;
	}

	/// <summary>
	/// Does nothing unless spritesOnPerformEffect has an entry for the current kind; then it spawns
	/// a direction effect parented to this object so it moves with it.
	/// </summary>
	public void SetRoad(Road road) {
		BonuTypeDirectionSprite bonuTypeDirectionSprite = 
			BonuTypeDirectionSprite.GetBonuTypeDirectionSpriteByBonuType(bonusType, spritesOnPerformEffect);
		
		if (bonuTypeDirectionSprite != null) {
			// Inicia efeito no setinha, definindo a direção
			GameObject go =
				(GameObject)Instantiate(directionEffectPrefab, transform.position, Quaternion.Euler(0, 0, 0));
			go.transform.parent = this.gameObject.transform;
			MiniElementColorize miniElementColorize = 
				(MiniElementColorize) go.GetComponent(typeof(MiniElementColorize));
			miniElementColorize.Configure(Direction.NONE);

			spriteRenderer.sprite = DirectionSprite.
				GetDirectionSpriteByDirection(road.direction, bonuTypeDirectionSprite.sprites).sprite;
		}
	}

	/// <summary>
	/// A null target from the handler destroys the effect at once, so the listener never fires.
	/// </summary>
	public void PerformBonus(Road road) {
		this.road = road;
		BonusEffectHandler bonusHandler = GameController.Instance().GetBonusHandlerByBonusEffectType(bonusType);
		GameObject goTo = bonusHandler.GetGameObjectJump(bonusType, road);
		
		if (goTo != null) {
			JumpTo(goTo);
		} else {
			Destroy(gameObject);
		}
	}

	public void JumpTo(GameObject to) {
		// Detached first so destroying its old parent no longer takes it along.
		gameObject.transform.parent = null;

		JumpToPosition jumpToPosition = GetComponent<JumpToPosition>();
		jumpToPosition.transformTo = to.transform;
		jumpToPosition.AddListener(OnBonusEffectJumped);
		jumpToPosition.Enable();
	}

	public void OnBonusEffectJumped() {
		// Both checks matter: road is only set by PerformBonus, so a jump started through JumpTo
		// alone reports nothing.
		if (OnBonusActiveted != null && road != null) {
			OnBonusActiveted(this, road);
		}
	}

	public void NowHiddenOnBox(bool show) {
		gameObject.SetActive(show);
	}

	public bool IsShowed() {
		return gameObject.activeSelf;
	}
}
