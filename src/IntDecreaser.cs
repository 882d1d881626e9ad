/*
 * Keeps a counter, shown in a text mesh, that other components decrement through OnDecreaseEvent.
 * Each change goes to one value listener and reaching zero goes to one zero listener; a bonus adds
 * one.
 */
using UnityEngine;
using System;

public class IntDecreaser : MonoBehaviour, BonusEffectHandler {
	public TextMesh text;
	public Animator animator;
	public Animator animatorImage;
	public AudioSource audioSourceBonus;

	private int integerLeft;
	
	public int Value {
        get {
            return integerLeft;
        }
    }
	
	private Action OnValueEqualsZero;
	private Action<int> OnValueChange;
	
	public void Configure(int integer) {
		gameObject.SetActive(true);
		integerLeft = integer;
		UpdateTextGO();
	}
	
	public void Add(int integer) {
		integerLeft += integer;
		TriggrerOnValueChange();
		UpdateTextGO();
	}
	
	/// <summary>
	/// Each AddListener overload keeps a single callback, so a later call replaces the earlier one.
	/// </summary>
	public void AddListener(Action OnValueEqualsZero) {
		this.OnValueEqualsZero = OnValueEqualsZero;
	}
	
	public void AddListener(Action<int> OnValueChange, bool triggrerNow = false) {
		this.OnValueChange = OnValueChange;
		if(triggrerNow) {
			TriggrerOnValueChange();
		}
	}
	
	private void TriggrerOnValueChange() {
		if(OnValueChange != null) {
			OnValueChange(Value);
		}
	}
	
	public void OnDecreaseEvent() {
		DecreaseInteger();
	}
	
	private void DecreaseInteger(){
		// The value is floored at zero. Decreasing at zero leaves it at zero but still fires the
		// zero listener and the change listener again.
		integerLeft = Mathf.Max(integerLeft - 1, 0);
		UpdateTextGO();
		CheckIfValueEqualsZero();
		TriggrerOnValueChange();
		if(animator != null) {
			animator.SetTrigger("play");
		}
	}
	
	private void CheckIfValueEqualsZero() {
		if(OnValueEqualsZero != null && integerLeft == 0) {
			OnValueEqualsZero();
		}
	}
	
	private void UpdateTextGO(){
		if(text != null) {
			text.text = integerLeft.ToString();
		}
	}

	/// <summary>
	/// Every bonus kind adds one, whatever bonusType is; the image animation and the sound play
	/// only if they are assigned.
	/// </summary>
	public virtual void PerformBonus(Level.Bonu.BonusKind bonusType, Road road) {
		Add(1);
		if(animatorImage) {
			animatorImage.SetTrigger("show");
		}
		if(audioSourceBonus) {
			audioSourceBonus.Play();
		}
	}

	public virtual GameObject GetGameObjectJump(Level.Bonu.BonusKind bonusType, Road road) {
		return gameObject;
	}
}
