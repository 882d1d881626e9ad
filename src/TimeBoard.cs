/*
 * Counts down a level timer shown as m:ss text. OnGameStart records the start time, and Update
 * then recomputes the remaining time each frame. It passes that time to a change listener and a
 * warning check, and reaching zero calls the time-over callback. Time bonuses add ten seconds.
 */
using UnityEngine;
using System;

public class TimeBoard : MonoBehaviour, BonusEffectHandler, GameComponent, IConstraint, Interface {
    private float time;
    private float startTime;
    private float guiTime;
    private Action onTimeOver;
	private Action onPerformBonus;
    private Action<float> onTimeChange;
    private Action<float> onTimeAdded;
    private bool started;

    public TextMesh text;
    public AudioSource audioSourceBonus;
	
	private void Update() {
		if(started) {
			UpdateTimeBoardGO();
		}
	}
	
	public void Configure(int time) {
		this.time = time;
		gameObject.SetActive(true);
        UpdateTimeDigits(time);
	}

    public void AddListenerOnBonusPerform(Action onPerformBonus) {
        this.onPerformBonus = onPerformBonus;
    }
    
    public void AddListenerOnTimeChange(Action<float> onTimeChange) {
        this.onTimeChange = onTimeChange;    
    }
    
    public void AddListenerOnTimeAdded(Action<float> onTimeAdded) {
        this.onTimeAdded = onTimeAdded;
    }
    
    

    /// <summary>
    /// Despite sharing its name with the Action&lt;float&gt; overload, this one registers the
    /// time-over callback.
    /// </summary>
    public void AddListenerOnTimeChange(Action onTimeOver) {
        this.onTimeOver = onTimeOver;    
    }
    
    public virtual void OnGameStart() {
        started = true;
        startTime = Time.time;
    }
    
    public virtual void OnGameEnd() {
        started = false;
        startTime = Time.time;
    }
    
    private void UpdateTimeBoardGO() {
        float guiTime = Time.time - startTime;

        if (guiTime != this.guiTime) {
            this.guiTime = guiTime;
            // Remaining time is the total minus the time elapsed since start: 60 configured with
            // 15.3 s elapsed gives 44.7.
            float atualTime = time - this.guiTime;
            UpdateTimeDigits(atualTime);

            if(onTimeChange != null) {
                onTimeChange(atualTime);
            }
			CheckIfIsWarning(atualTime);
        }
    }
	
	private void UpdateTimeDigits(float time) {
		string guiSeconds, guiMinutes;
		if (time <= 0) {
			// This fires on every update at or below zero, not just once. The callback must be
			// registered before Configure is called with zero.
			onTimeOver();
			guiSeconds = "00";
			guiMinutes = "0";
		}else {
			// Rounds up, so 44.7 shows 0:45. Minutes are formatted to two digits and a leading
			// zero is dropped: 125 shows 2:05 and 600 shows 10:00.
			float t = Mathf.CeilToInt(time);
			guiSeconds = (t % 60).ToString ("00");
			guiMinutes = Mathf.Floor(t / 60).ToString ("00");
			if(guiMinutes[0] == '0') {
				guiMinutes = guiMinutes[1].ToString();
			}
		}
		
		text.text = guiMinutes+":"+guiSeconds;
	}
	
	public void AddTime(float dt) {
		time += dt;
		
		// Called without a null check, so the time-added listener must be registered before any
		// bonus.
		onTimeAdded(dt); 
	}

	public virtual void PerformBonus(Level.Bonu.BonusKind bonusType, Road road) {
		if(bonusType == Level.Bonu.BonusKind.EXTRA_TIME) {
			PerformBonus();
		}
	}

	public void PerformBonus(BonusTool.BonusToolType bonusType) {
		if(bonusType == BonusTool.BonusToolType.EXTRA_TIME) {
			PerformBonus();
		}
	}
	
	private void PerformBonus() {
		AddTime(10);
		
		if(onPerformBonus!= null) {
			onPerformBonus();
		}
		if(audioSourceBonus != null) {
			audioSourceBonus.Play();
		}
	}

	public virtual GameObject GetGameObjectJump(Level.Bonu.BonusKind bonusType, Road road) {
		return gameObject;
	}
	
	private Action<bool> onConstraintWarning;
	public virtual void AddListenerOnConstraintWarning(Action<bool> onConstraintWarning) {
		this.onConstraintWarning = onConstraintWarning;
	}
	private void CheckIfIsWarning(float time) {
		// No null check here either; it warns while under ten seconds remain.
		onConstraintWarning(time < 10);
	}
}
