/*
 * Drives one bonus-tool icon. It shows or hides its sprite and quantity text together, swaps
 * sprites, and moves to a slot either instantly or by handing the target to a Move component. It
 * also plays win and unlock effects. The New flag both stores whether the tool was just unlocked
 * and toggles the optional locker, and DoUnlockEffect runs the locker effect only when that flag
 * is set.
 */
using UnityEngine;

public class BonusTool : MonoBehaviour 
{
	public AudioSource audioSourceWinBT;
	
	public SpriteRenderer spriteRenderer;
	public Animator animator;
	
	public BonusToolType type;
	
	public Texts quantityTexts;
	
	public Button button;
	
	public Move move;
	
	public Locker locker;
	
	bool newBT;

	void Start () 
	{
		if(locker != null){
			// The locker starts hidden; setting New later turns it on.
			locker.Show = false;
		}
	}
	
	public bool Show
	{
		set
		{
			this.spriteRenderer.enabled = value;
			this.quantityTexts.Enabled = value;
		}
	}
	
	public Sprite Sprite
	{
		set
		{
			this.spriteRenderer.sprite = value;
		}
	}
	
	public bool New
	{
		set
		{
			this.newBT = value;
            if (locker != null)
            {
                this.locker.Show = value;
            }
		}
	}
	
	public void AtiveButton(){
		if(button != null){
			this.button.Ative = false;
		}
	}
	
	public void MoveTo(Vector3 position, bool animate, float speedAnimations)
	{
		if(animate && move != null){
			move.endPosition = position;
			move.speed = speedAnimations;
		}else{
			// Without animation, or with no Move, the icon jumps at once, and any Move gets speed
			// 0 so it does not drag the icon elsewhere.
			this.transform.localPosition = position;
			if(this.move){
				this.move.speed = 0;
			}
		}
	}
	
	public void Configure(int quantity)
	{
		if(quantity > 0)
		{
			// A quantity of 1 shows no text, 3 shows "x3"; zero or less hides the icon instead.
			this.quantityTexts.Text = (quantity == 1 ? string.Empty : "x" + quantity);
		}else{
			this.Show = false;
		}
	}
	
	public void DoWinEffect()
	{
        if (animator)
        {
            this.animator.SetTrigger("show");
        }
		if(audioSourceWinBT)
		{
			this.audioSourceWinBT.Play();
		}
	}
	
	public void DoUnlockEffect()
	{
		if(locker && newBT){
			this.locker.DoEffect();
		}
	}

    /// <summary>
    /// The numeric values are cast to int for LUserLogic.AddBonusTool and as reward dictionary
    /// keys. NONE means nothing is awarded, and RANDOM is swapped for a random unlocked tool when
    /// rewards are calculated.
    /// </summary>
    public enum BonusToolType {
        GARAGE_DIFFICULTY_DECREASE = 101,
		PAINT_CAR = 102,
		EXPLODE_CARS = 103,
		ELECTRICITY_FAILURE = 104,
		EXTRA_TIME = 105,
		NONE = 198,
		RANDOM = 199
    } 
}
