/*
 * Holds one user in the form written to disk: public fields and lists, marked Serializable for
 * BinaryFormatter. The LUser constructor flattens the runtime dictionaries into lists and the
 * bonus date into a yyyyMMdd string. Each explicit cast builds a new object in the other form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class LUserSerializable {
	public const String DATE_FORMAT = "yyyyMMdd";
	public int id;
	public string name;
	public string googleId;
	public List<LevelPlayedSerializable> levels;
	public List<BonusToolSerializable> bonusTools;
	public string dateBonusToolWinned;
	public int quantityBonusToolWinned;
	public List<IntObject> configurations;
	
	public LUserSerializable() {
	}
	
	public LUserSerializable(int id, string name, string googleId, List<IntObject> configurations) {
		this.id=id;
		// The stored name gets the id appended: "User" with id 2 is saved as "User 2".
		this.name = name+" "+id.ToString();
		this.googleId = googleId;
		this.levels=new List<LevelPlayedSerializable>();
		this.bonusTools = new List<BonusToolSerializable>();
		this.dateBonusToolWinned=String.Empty;
		this.quantityBonusToolWinned=0;
		// Keeps the caller's list reference instead of copying it.
		this.configurations=configurations;
	}
	public LUserSerializable(LUser user) {
		this.id=user.Id;
		name = user.Name;
		googleId = user.GoogleId;
		levels = new List<LevelPlayedSerializable> ();
		bonusTools = new List<BonusToolSerializable> ();
		List<LevelPlayedLUser> levelsPlayed = new List<LevelPlayedLUser> ();
		levelsPlayed.AddRange(user.Levels.Values);
		foreach (LevelPlayedLUser levelPlayed in levelsPlayed) {
			levels.Add((LevelPlayedSerializable) levelPlayed);
		}
		List<BonusToolLUser> bonusToolsList = new List<BonusToolLUser> ();
		bonusToolsList.AddRange(user.BonusTools.Values);
		foreach (BonusToolLUser btu in bonusToolsList) {
			bonusTools.Add((BonusToolSerializable) btu);
		}
		this.quantityBonusToolWinned=user.QuantityBonusToolWinned;
		// DateTime.MinValue formats as 00010101, which parses back to the same value.
		this.dateBonusToolWinned=user.DateBonusToolWinned.ToString(DATE_FORMAT);
		configurations = new List<IntObject> ();

		foreach (KeyValuePair<int, object> item in user.Configurations){
			// Each pair becomes an IntObject; LUser rebuilds the dictionary from them.
			configurations.Add(new IntObject(item.Key,item.Value));
		}
	}
	public static explicit operator LUserSerializable(LUser user) {
		LUserSerializable luser = new LUserSerializable(user);
		return luser;
	}

	public static explicit operator LUser(LUserSerializable userSerializable) {
		LUser luser = new LUser(userSerializable);
		return luser;
	}

}
