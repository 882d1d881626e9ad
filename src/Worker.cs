/*
 * A clickable character that may hand the player a bonus tool. Start picks one WorkerData entry at
 * random, weighted by appearProbablity, and then sets its message and whether it carries a bonus.
 * It checks, in order, the daily limit, the per-type cap, the adventure unlock level and a
 * percentage roll. Clicking while the pointer is over it toggles the speech balloon. Showing the
 * balloon grants the bonus to the saved user at once; hiding it plays the icon animation and
 * clears the bonus so it is not given twice.
 */
using UnityEngine;
using System.Collections.Generic;

public class Worker : MonoBehaviour {
	[System.Serializable]
	public class WorkerData{
		public Sprite sprite;
		public string type;
		//probabilidade de um foca mudar para esse tipo
		public int appearProbablity;   
		//probabilidade de um foca dar bonus
		public int bonusToolProbablity;
		//bonus do foca
		public BonusTool.BonusToolType bonusType;
		//quantidade de bonus
		public int quantity=0;
		public bool hasBonus;
		public string message;
		public AudioClip audioClip;
		public bool showBonusTool;
	}
	public SpriteRenderer spriteRenderer;
	public AudioSource audioSource;
	public BonusToolsUnlockment bonusToolsUnlockment;
	public Ballon ballon;
	public BoxBonusTool boxBonusTool;
	public List<WorkerData> workers;
	public int maxBonusPerType;
	public int maxBonusPerDay;

	private WorkerData worker;
	private MultiLanguageSupport mul;
	private bool enter;
	void Start () {
		mul = MultiLanguageSupport.Instance ();
		ChooseWorkerRandom ();
		UpdateGameObjects ();
	}

	private void ChooseWorkerRandom(){
		int total = 0;
		foreach (WorkerData w in workers) {
			total+=w.appearProbablity;
		}
		// Example: weights 50, 30 and 20 give a total of 100. A roll of 65 is past 50 but under
		// 80, so the second entry is chosen.
		int sorted = UnityEngine.Random.Range (0, total);
		int cont = 0;
		// Fallback when all weights are 0: the roll is 0, no entry matches, and the first entry
		// stays chosen.
		worker = workers [0];
		for (int i=0; i<workers.Count; i++) {
			cont +=workers[i].appearProbablity;

			if(sorted<cont){
				worker = workers[i];
				break;
			}
		}
		CalculateHasBonus ();
	}

	private void CalculateHasBonus(){
		if (worker.bonusType == BonusTool.BonusToolType.RANDOM) {
			// Overwrites the type on the shared WorkerData, so a RANDOM entry keeps the drawn type
			// afterwards.
			worker.bonusType=bonusToolsUnlockment.GetRandomBonusTool();		
		}
		worker.hasBonus=false;
		worker.showBonusTool = false;
		int quantityWinnedToDay=LUserLogic.GetQuantityOfBonusToolsWinnedToday();
		// The daily cap wins over every other check, and no bonus icon is shown.
		if(quantityWinnedToDay>=maxBonusPerDay){
			worker.message = mul.GetWord(MultiLanguageSupport.WordKey.TODAY_TREE_BONUS_WINNED);
			worker.showBonusTool = false;
			return;
		}
		Dictionary<int,BonusToolLUser> bonusToolsOfUser = LUserLogic.GetBonusTools ();
		if(bonusToolsOfUser.ContainsKey((int) worker.bonusType)){
			BonusToolLUser btuser = bonusToolsOfUser[(int) worker.bonusType];
			// The user already holds the cap for this type, so none is offered.
			if(btuser.Quantity>=maxBonusPerType){
				worker.message = mul.GetWord(MultiLanguageSupport.WordKey.TREE_BONUS_THIS_TYPE);
				worker.showBonusTool = true;
				return;
			}
		}
		int currentLevel = LUserLogic.GetProgressOnModeAdventure();
		bool unlocked=bonusToolsUnlockment.IsBonusUnlocked(currentLevel,worker.bonusType);
		if(!unlocked){
			string levelToUnlock = bonusToolsUnlockment.GetUnclockmentLevelByType(worker.bonusType).ToString();
			worker.message = mul.GetWordArg(MultiLanguageSupport.WordKey.BONUS_ON_LEVEL_X,levelToUnlock);
			worker.showBonusTool = true;
			return;
		}
		// The roll is 0 to 99, so a bonusToolProbablity of 30 grants a bonus for 30 of the 100
		// values.
		int r = UnityEngine.Random.Range (0, 100);
		worker.hasBonus=r<worker.bonusToolProbablity;
		if (worker.hasBonus) {
			worker.message = mul.GetWord(MultiLanguageSupport.WordKey.TAKE_THIS_BONUS);
			worker.showBonusTool = true;
		} else {
			worker.message = mul.GetWord(MultiLanguageSupport.WordKey.I_HAVE_NO_BONUS);	
			worker.showBonusTool = false;
		}
	}
	private void UpdateGameObjects(){
		spriteRenderer.sprite=worker.sprite;
	}

	void OnMouseUp () {
		// Reacts only when the button is released while the pointer is over the object.
		if (enter) {
			if (ballon.IsShowed ()) {
				HideBallon ();
			} else if (ballon.IsHided ()) {
				ShowBallon ();
			} 
		}
	}

	private void OnMouseEnter() {
		enter=true;
	}

	private void OnMouseExit() {
		enter=false;
	}

	private void ShowBallon(){
		ballon.ShowBallonMessage (worker.message, worker.bonusType, worker.showBonusTool, worker.quantity);
		PlaySound (worker.audioClip);
		// Hides the balloon after 5 seconds; HideBallon cancels this call, so a manual hide does
		// not run twice.
		Invoke ("HideBallon", 5);
		if (worker.hasBonus) {
			// The tool is saved as soon as the balloon appears and counts toward the daily limit.
			GiveBonus(worker.bonusType,worker.quantity);
		}
	}

	private void HideBallon(){
		CancelInvoke ("HideBallon");
		if (ballon.IsShowed ()) {
			if (worker.hasBonus) {
				GiveBonusUI();
			} 
			ballon.HideBallon ();
		}
	}

	private void GiveBonus(BonusTool.BonusToolType bonusType, int quantity){
		LUserLogic.AddBonusTool ((int)bonusType, true, quantity);
	}
	
	private void GiveBonusUI(){
		ballon.JumpIcon ();
		// Cleared so that the next showing gives nothing and says there is no bonus.
		worker.hasBonus = false;
		worker.showBonusTool = false;
		worker.message= mul.GetWord(MultiLanguageSupport.WordKey.I_HAVE_NO_BONUS);
		boxBonusTool.UpdateGOWithUserBonus ();
	}


	private void PlaySound(AudioClip audioClip){
		if (audioSource != null && audioClip != null) {
			audioSource.clip = audioClip;
			audioSource.Play ();
		}
	}
}
