/*
 * Drives a UI fill bar toward the share of the objective reached. Configure picks the boss-level
 * sprites and stores the objective, OnNewPoints sets the target fill, and Update eases the image's
 * fillAmount toward that target.
 */
using UnityEngine;
using System.Collections.Generic;

public class BarPoints : MonoBehaviour {

    private const float BAR_POS_Y = -0.5f;
    private const float BAR_SCALE_Y = 1f;

	public SpriteRenderer spriteRendererBottom;
	public SpriteRenderer spriteRendererTop;
	public UnityEngine.UI.Image image;
	
	public List<BoolSprite> spritesTop;
	public List<BoolSprite> spritesBottom;
	
	private float starBarTo;
	private int endObjective;

    public void Configure(bool bossLevel, int endObjective) {
		spriteRendererBottom.sprite = BoolSprite.GetBoolSpriteByBoolean(bossLevel, spritesBottom).sprite;
		spriteRendererTop.sprite = BoolSprite.GetBoolSpriteByBoolean(bossLevel, spritesTop).sprite;
		this.endObjective = endObjective;
    }

    public void OnNewPoints(int points) {
		starBarTo = CalculateTo(0, endObjective, points, endObjective);
    }

    /// <summary>
    /// With a zero previous value and barPoints equal to the objective, this is points divided by
    /// objective, clamped to 0..1. For example, 750 of 1000 gives 0.75 and 1200 of 1000 clamps to
    /// 1.
    /// </summary>
    private float CalculateTo(float previousBarAtualY, float barPoints, int points, int endObjetive) {
        float y = (1f * points / endObjetive) - previousBarAtualY;
        return Mathf.Clamp(y, 0, 1f * barPoints / endObjetive);
    }


    void Update() {
        UpdateStarBar(transform, BAR_POS_Y, starBarTo);
    }

    private bool UpdateStarBar(Transform starBar, float y, float to) {
        
        // Each frame adds the gap times deltaTime, so the fill slows as it nears the target and
        // stops once within 0.002.
        float distance = to - image.fillAmount;
        if (Mathf.Abs(distance) > 0.002f) {
            image.fillAmount += distance * Time.deltaTime;
            return true;
        } else {
            return false;
        }
    }


}
