/// <summary>
/// Holds one entry of a user's bonus tools: its type code and how many the user owns. Both are
/// fixed once it is built. The settable NewTool flag is not copied by BonusToolSerializable, so it
/// is lost on a save and load.
/// </summary>
public class BonusToolLUser{
	//tipos de bonus disponiveis

	public enum BonusToolType{
		CAR_BURST = 101,
		PAINT_CAR = 102,
		EXPLODE_CARS = 103,
		ELECTRICITY_FAILURE = 104,
		EXTRA_TIME = 105
	}
	
	private int bonusType;
	private int quantity;
	private bool newTool;
	
	public BonusToolLUser(int bonusType, int quantity){
		this.bonusType=bonusType;
		this.quantity=quantity;
	}
	public BonusToolLUser(BonusToolSerializable bts):this(bts.bonusType, bts.quantity){
	}
	
	public int BonusType { 
		get {
			return this.bonusType;
		}
	}
	public int Quantity { 
		get {
			return this.quantity;
		}
	}
	public bool NewTool{
		get{
			return newTool;
		}
		set{
			newTool=value;
		}
	}
}
