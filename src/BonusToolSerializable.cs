/*
 * A public-field copy of a bonus tool, marked Serializable so BinaryFormatter can store it. The
 * explicit casts convert it to and from BonusToolLUser by copying the type and the quantity.
 */
using System;

[Serializable]
public class BonusToolSerializable {
	public int bonusType;
	public int quantity;
	
	public BonusToolSerializable() {
	}
	public BonusToolSerializable(BonusToolLUser btlu) {
		bonusType = btlu.BonusType;
		quantity = btlu.Quantity;
	}
	public static explicit operator BonusToolSerializable(BonusToolLUser bonusTool) {
		BonusToolSerializable btu = new BonusToolSerializable(bonusTool);
		return btu;
	}
	
	public static explicit operator BonusToolLUser(BonusToolSerializable bonusTool) {
		BonusToolLUser btu = new BonusToolLUser(bonusTool);
		return btu;
	}
}
