/*
 * Runs the reveal of a bonus box after its car slides: a short wait, an open animation if the box
 * was closed, another wait, then a fade and the hand-off to BonusEffect, after which DestroyByTime
 * removes the box.
 */
using UnityEngine;
using System.Collections.Generic;
public class BonusEffectBox : MonoBehaviour {

	public List<BoolSprite> sprites;
	public SpriteRenderer spriteRenderer;
	public Animator animator;
	public BonusEffect bonusEffect; 
	private bool boxOpened;
	private Road road;

	public BonusEffect BonusEffect {
		get {
			return bonusEffect;
		}
	}


	public void Configure(Level.Bonu.BonusKind bonusType, bool boxOpened, bool onSpawn) {
		gameObject.SetActive(true);

		this.boxOpened = boxOpened;
		spriteRenderer.sprite = BoolSprite.GetBoolSpriteByBoolean(boxOpened, sprites).sprite;
		// The effect is visible only when the box starts opened.
		bonusEffect.NowHiddenOnBox(boxOpened);
		bonusEffect.Configure(bonusType, onSpawn);

		if (animator) {
			animator.SetBool("boxOpened", boxOpened);
		}
	}

	public void PerformBonus(Road road) {
		this.road = road;
		bonusEffect.SetRoad(road);
		// Espera 0.2 segundos para torcar o role
		Invoke ("PerformBonus", 0.2f);
	}

	private void PerformBonus() {
		// Detached so the box outlives its former parent while the timed steps run.
		transform.parent = null;

		if (!boxOpened) {
			PerformOpenBoxEffect();
		} else {
			// Both branches reach PerformBonusEffect 0.5 seconds on, about 0.7 seconds after the
			// slide; the Invoke strings must match method names, so renaming breaks them without a
			// compile error.
			Invoke ("PerformBonusEffect", 0.5f);
		}
	}

	private void PerformOpenBoxEffect() {
		animator.SetTrigger("openBox");
		bonusEffect.NowHiddenOnBox(true);
		Invoke ("PerformBonusEffect", 0.5f);
	}

	private void PerformBonusEffect() {
		animator.SetTrigger("fadeOutBox");
		bonusEffect.PerformBonus(road);
		GetComponent<DestroyByTime>().enabled = true;
	}
}
