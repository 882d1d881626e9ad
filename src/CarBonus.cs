/*
 * Sets up the bonus variant of a car and forwards the slide to its box.
 */
using UnityEngine;
public class CarBonus : MonoBehaviour {

	public Sprite bonusCarSprite;

	public SpriteRenderer spriteRenderer;
	public RotateInfinite rotateInifinite;

	public BonusEffectBox bonusEffectBox;

	public BonusEffect BonusEffect {
		get {
			return bonusEffectBox.BonusEffect;
		}
	}
	
	public void Configure(Level.Bonu.BonusKind bonuType, bool boxOpened, bool onSpawn) {
		gameObject.SetActive(true);

		if (rotateInifinite != null) {
			// Spinning is on only when onSpawn is true: Car passes true, MiniCar false.
			rotateInifinite.Enable(onSpawn);
		}

		bonusEffectBox.Configure(bonuType, boxOpened, onSpawn);

		spriteRenderer.sprite = bonusCarSprite;
	}

	public void OnCarSlided(Road road) {
		// destrói a caixa dependendo se é bonus
		bonusEffectBox.PerformBonus(road);
	}
}
