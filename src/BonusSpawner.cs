/*
 * On a timer while a game runs, rolls a chance and, on success, spawns a bonus effect with a
 * random kind from the configured list. OnGameStart and OnGameEnd start and stop the repeat.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class BonusSpawner : MonoBehaviour, GameComponent {

	public QueueRoad queue;
	public GameObject bonusPrefab;
	public float bonusCreationProbablity = 0.5f; // 0.5 == 50%
	public float bonusCreationInterval = 1;
	private float bonusCreationProbablityPercentage;
	private IList<Level.Bonu.BonusKind> bonus;

	void Start () {
		// Computed once, so changing the probability after Start has no effect.
		bonusCreationProbablityPercentage = bonusCreationProbablity * 100;
	}

	public void Configure(IList<Level.Bonu.BonusKind> bonus) {
		this.bonus = bonus;
	}

	public void OnGameStart () {
		InvokeRepeating ("CreateBonus", bonusCreationInterval, bonusCreationInterval);
	}

	public void OnGameEnd () {
		CancelInvoke ("CreateBonus");
	}

	private void CreateBonus() {
		// Range on ints excludes the upper bound, giving 1 to 100. With 0.5 the percentage is 50
		// and rolls 1 to 50 pass, so 50 of 100.
		int probablilty = UnityEngine.Random.Range(1, 101);

		if (probablilty <= bonusCreationProbablityPercentage) {
			BonusEffect bonusEffect = Instantiate(bonusPrefab).GetComponent<BonusEffect> ();
			bonusEffect.queue = queue;
			// With a null or empty list the effect still spawns, just without a kind or sprite
			// set.
			if (bonus != null && bonus.Count > 0) {
				bonusEffect.Configure(bonus[UnityEngine.Random.Range(0, bonus.Count)], true);
			}
		}
	}
}
