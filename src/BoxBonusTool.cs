/*
 * Shows the bonus tools a user owns inside a box of preset tool objects. UpdateGO rebuilds the
 * shown list from a dictionary keyed by tool type as int, hides tools with no entry or no
 * quantity, toggles an empty-box object and then notifies listeners. Start does this from
 * LUserLogic when UseUserBonusTools is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BoxBonusTool : MonoBehaviour {
	public List<BonusTool> bonusToolsOnBox; // Todos que estão na caixa
	public GameObject noBonusToolGO;
	public Boolean UseUserBonusTools;
	/// <summary>
	/// Null until the first UpdateGO call.
	/// </summary>
	private List<BonusTool> btobToShow; // Todos que vamos mostrar na caixa
	private ListenersTriggrer listeners;

	public List<BonusTool> BonusToolsShowed {
		get {
			return btobToShow;
		}
	}

	void Start() {
		if (UseUserBonusTools) {
			UpdateGOWithUserBonus ();
		}
	}

	/// <summary>
	/// Calls AtiveButton on each tool whose type is not in the list; tools in the list are left
	/// unchanged.
	/// </summary>
	public void Configure(List<BonusTool.BonusToolType> bonusToEnable) {
		foreach(BonusTool bonusTool in bonusToolsOnBox) {
			if (!IsThisBonusOnList(bonusToEnable, bonusTool)) {
				bonusTool.AtiveButton();
			}
		}
	}


	private Boolean IsThisBonusOnList(List<BonusTool.BonusToolType> bonusToEnable, BonusTool bt) {

		foreach(BonusTool.BonusToolType bttype in bonusToEnable) {
			if (bt.type.Equals(bttype)) {
				return true;
			}
		}

		return false;
	}

	private BonusTool GetBonusToolOnBoxByType(BonusTool.BonusToolType type) {
		foreach(BonusTool bt in bonusToolsOnBox) {
			if (bt.type.Equals(type)) {
				return bt;
			}
		}

		return null;
	}

	public void UpdateGOWithUserBonus () {
		UpdateGO (LUserLogic.GetBonusTools ());
	}

	public void UpdateGO(Dictionary<int, BonusToolLUser> bonusTools) {
		btobToShow = new List<BonusTool>();
 
		if (bonusTools == null) {
			// A null dictionary counts as empty, so every tool is hidden.
			bonusTools = new Dictionary<int, BonusToolLUser>();
		}

		int quantityLeft;

		foreach(BonusTool bt in bonusToolsOnBox) {
			if (bonusTools.ContainsKey((int)bt.type)) {
				quantityLeft = bonusTools[(int)bt.type].Quantity;
				if (quantityLeft > 0) {
					// A quantity of 1 shows no text; 3 shows "x3".
					bt.quantityTexts.Text = (quantityLeft == 1 ? string.Empty : "x" + quantityLeft);
					btobToShow.Add(bt);
					bt.New = bonusTools[(int)bt.type].NewTool;
					if (!bt.gameObject.activeSelf) {
						bt.gameObject.SetActive(true);
					}
				} else {
					bt.gameObject.SetActive(false);
				}
			} else {
				bt.gameObject.SetActive(false);
			}
		}

		if (noBonusToolGO != null) {
			noBonusToolGO.SetActive(btobToShow.Count == 0);
		}

		TriggerListeners();
	}

	/// <summary>
	/// Listeners accumulate; the container is made on first use.
	/// </summary>
	public void AddListener(Action OnGOUpdated) {
		if (listeners == null) {
			listeners = new ListenersTriggrer();
		}

		listeners.AddListener(OnGOUpdated);
	}

	private void TriggerListeners() {
		if (listeners != null) {
			listeners.TriggerListeners();
		}
	}

	
}
