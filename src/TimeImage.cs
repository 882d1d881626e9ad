/*
 * Turns a needle in proportion to remaining time over total time, driven by the time board's
 * change events while the game runs. Added time raises the total, and bonuses trigger an
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TimeImage : MonoBehaviour, GameComponent {

    public TimeBoard timeBoard;

	public AbsoluteRotation needle;
	public Animator animator;
	
	private bool started;
	
	public List<UnityEngine.Sprite> sprites;
	private int totalTime;
	
	void Start () {
        timeBoard.AddListenerOnTimeChange(OnTimeChanged);
        timeBoard.AddListenerOnTimeAdded(OnTimeAdded);
        timeBoard.AddListenerOnBonusPerform(OnPerformBonus);
	}

    public void Configure(int totalTime) {
		this.totalTime = totalTime;
        UpdateSpriteByTime(totalTime);

    }
    
    public virtual void OnGameStart() {
        started = true;
    }
    
    public virtual void OnGameEnd() {
        started = false;
    }
    
    private void OnTimeChanged(float atualTime) {
        if(sprites == null || sprites.Count==0 || !started) {
            return;
        }
		
		UpdateSpriteByTime(atualTime);
    }
    
    private void OnTimeAdded(float timeAdded) {
		// Fractional added time is truncated to whole seconds.
		totalTime += (int) timeAdded;
    }
    
    private void OnPerformBonus() {
		if(animator) {
			animator.SetTrigger("show");
		}
    }
	
	void UpdateSpriteByTime(float atualTime) {
		// Full time gives 360 degrees, so 30 of 60 seconds sets 180. A zero total makes this a
		// float division by zero, giving infinity or NaN.
		float endAngle = (atualTime * 360) / totalTime;
		needle.Angle = endAngle;
	}
}
