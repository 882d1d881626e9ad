/*
 * Tracks a level's score, shows it as text and pushes every change to the star bar and the fill
 * bar. Configure sets the three star thresholds and takes the three-star score as the objective;
 * boss levels start at a quarter of it and warn below a tenth. When a decrease rate is set,
 * OnGameStart starts a repeating deduction that OnGameEnd cancels, and hitting zero there notifies
 * one listener.
 */
using UnityEngine;
using System;

public class PointsSpot : MonoBehaviour, BonusEffectHandler, GameComponent, IConstraint, Interface {
	
	public Animator animator;
    public TextMesh text;
    public AudioSource audioSourceBonus;
    public StarsOnBar starsOnBar;
    public BarPoints barPoints;

    private int points;
    public int Points {
        get { return points; }
    }

	private int endObjetive;
    private int EndObjetive {
        get { return endObjetive; }
    }

    private Action onStarWinnedEvent;
    
    public int WinnedStars {
        get { return starsOnBar.WinnedStars; }
    }
    
    public void Configure() {
        points = 0;
        UpdateTextGO();
    }

    public void Configure(Action<int> onStarWinnedEvent, int oneStarPoints, int twoStarPoints, int threeStarPoints, bool bossLevel) {
        this.bossLevel = bossLevel;
		// The three-star threshold is the objective that both bars fill toward and that the
		// warning compares against.
		endObjetive = threeStarPoints;
        starsOnBar.Configure(oneStarPoints, twoStarPoints, threeStarPoints, bossLevel);
		starsOnBar.AddListener(onStarWinnedEvent);
		barPoints.Configure(bossLevel, endObjetive);
        Configure();
		if(bossLevel){
			// Boss levels start with 25% of the objective, so 2000 three-star points gives 500.
			// This goes through OnNewPoints, so the warning listener must already be registered.
			OnNewPoints((int)(threeStarPoints * .25f));
		}
    }

    public void OnNewPoints(int points) {
        AddPoints(points);
        UpdateTextGO();
        UpdateStarsBarGO();
		CheckIfIsWarning(this.points, endObjetive);
    }
    
    private int decreasePointsPerSecond;
    private bool bossLevel;
    public float decreasePointsTimeInterval;
    private bool pointsDecrese;
    private void DecresePoints() {
        // Each tick removes the rate times the interval, truncated to an int and floored at zero.
        // For example, 30 per second every 0.5 s removes 15.
        points = Mathf.Max(points - (int)(decreasePointsPerSecond*decreasePointsTimeInterval), 0);
        UpdateTextGO();
        UpdateStarsBarGO();
        CheckIfPointsEqualsZero();
		CheckIfIsWarning(points, endObjetive);
    }
    
    private void AddPoints(int points) {
        // Negative additions are floored, so the score never drops below zero.
        this.points = Mathf.Max(0, this.points + points);
    }

	private void UpdateTextGO(){
        if(text) {
			text.GetComponent<TextMesh>().text = points.ToString();
        }
	}
    
    private void UpdateStarsBarGO(){
        starsOnBar.OnNewPoints(Points);
        barPoints.OnNewPoints(Points);
        
    }
    
    public void ConfigurePointsDecrease(int points) {
        decreasePointsPerSecond = points;
        pointsDecrese = true;
    }
    
    
    public virtual void OnGameStart() {
        if(pointsDecrese) {
            // The first deduction comes one interval after start, then repeats at that interval.
            InvokeRepeating("DecresePoints", decreasePointsTimeInterval, decreasePointsTimeInterval);
        }
    }
    
    public virtual void OnGameEnd() {
        if(pointsDecrese) {
            CancelInvoke("DecresePoints");
        }
    }
    
    private Action onPointsEqualZero;
    public void AddListenerOnPointsEqualZero(Action onPointsEqualZero) {
        this.onPointsEqualZero = onPointsEqualZero;
    }
    
    private void CheckIfPointsEqualsZero() {
        if(Points == 0 && onPointsEqualZero != null) {
           onPointsEqualZero();
        }
    }

	public virtual void PerformBonus(Level.Bonu.BonusKind bonusType, Road road) {
		if(bonusType == Level.Bonu.BonusKind.EXTRA_POINTS) {
			OnNewPoints(500);
			if(animator) {
				animator.SetTrigger("show");
			}
			if(audioSourceBonus != null) {
				audioSourceBonus.Play();
			}
		}
	}

	public virtual GameObject GetGameObjectJump(Level.Bonu.BonusKind bonusType, Road road) {
		return gameObject;
	}
	
	private Action<bool> onConstraintWarning;
	public virtual void AddListenerOnConstraintWarning(Action<bool> onConstraintWarning) {
		this.onConstraintWarning = onConstraintWarning;
	}
	private void CheckIfIsWarning(int points, int endObjetive) {
		// Non-boss levels always send false. Boss levels warn below 10% of the objective, e.g.
		// under 200 of 2000. There is no null check, so a listener must be registered before any
		// score change.
		onConstraintWarning(bossLevel && points < endObjetive * 0.1f);
	}
}
