/*
 * Holds one player's data in memory as dictionaries, built from an LUserSerializable and turned
 * back into one by that class's cast. The constructor rebuilds levels keyed by level id, bonus
 * tools keyed by type and configurations keyed by int, then derives progressOnModes from the
 * passed levels. SetLevelPlayed keeps that derived map in step. The daily bonus-tool counter only
 * counts while dateBonusToolWinned is today. Changes here stay in memory until
 * LUserDataAccess.UpdateUser saves them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

[Serializable]
public class LUser {
	//dados do usuario
	private int id;
	private string name;
	private string googleId;
	private Dictionary<string, LevelPlayedLUser> levels;
	/// <summary>
	/// Maps a game mode to the highest level number passed in it. It is always derived from levels
	/// and never read from the saved data.
	/// </summary>
	private Dictionary<int, int> progressOnModes;
	private Dictionary<int, BonusToolLUser> bonusTools;
	private DateTime dateBonusToolWinned; //data das ultimas vezes que o user ganhou ferramentas do focas
	private int quantityBonusToolWinned; //quantidade de ferramentas que o user ganhou na data dateBonusToolWinned
	private Dictionary<int, object> configurations;
	public LUser(LUserSerializable user) {
		this.id=user.id;
		this.name = user.name;
		this.googleId = user.googleId;
		this.levels = new Dictionary<string, LevelPlayedLUser> ();
		foreach (LevelPlayedSerializable lps in user.levels) {
			// Add throws if two saved levels share an id.
			levels.Add(lps.id, (LevelPlayedLUser)lps);
		}		
		this.bonusTools = new Dictionary<int, BonusToolLUser> ();
		foreach (BonusToolSerializable bts in user.bonusTools) {
			// Add throws if two saved tools share a bonus type.
			bonusTools.Add(bts.bonusType,(BonusToolLUser) bts);
		}
		this.progressOnModes = new Dictionary<int, int> (); 
		// Must run after levels is filled, because it reads them.
		this.UpdateProgressOnModes ();
		// A date that does not parse becomes DateTime.MinValue, which never equals today.
		dateBonusToolWinned = StringToDateTime (user.dateBonusToolWinned);
		this.quantityBonusToolWinned=user.quantityBonusToolWinned;	
		configurations = new  Dictionary<int, object> ();
		foreach (IntObject item in user.configurations){
			// The indexer is used, so a repeated key keeps the last value instead of throwing.
			configurations[item.key]=item.value;
		}
	}
	public int Id { 
		get {
			return this.id;
		}
	}
	public string Name { 
		get {
			return this.name;
		}
		set {
			this.name = value;
		}
	}
	public string GoogleId { 
		get {
			return this.googleId;
		}
		set {
			this.googleId = value;
		}
	}

	public Dictionary<string, LevelPlayedLUser> Levels { 
		get {
			return levels;
		}
	}

	public Dictionary<int, BonusToolLUser> BonusTools { 
		get {
			return bonusTools;
		}
	}
	public DateTime DateBonusToolWinned { 
		get {
			return this.dateBonusToolWinned;
		}
	}
	public int QuantityBonusToolWinned { 
		get {
			return this.quantityBonusToolWinned;
		}
	}
	/// <summary>
	/// Reads 0 once the stored date is no longer today, so the count resets each day without any
	/// write.
	/// </summary>
	public int QuantityBonusToolWinnedToday { 
		get {
			return IsDateOfBonusToolsWinnedOfToday()?this.quantityBonusToolWinned:0;
		}
	}
	/// <summary>
	/// A mode with no passed level reports 0.
	/// </summary>
	public int GetProgressOnMode(int mode){
		if (progressOnModes.ContainsKey (mode)) {
			return progressOnModes [mode];			
		}
		return 0;
	}
	public int GetTotalStarsWinned(){
		int total = 0;
		foreach (KeyValuePair<string, LevelPlayedLUser> item in levels) {
			total+=item.Value.StarsWinned;		
		}
		return total;
	}
	public int GetTotalPoints(){
		int total = 0;
		foreach (KeyValuePair<string, LevelPlayedLUser> item in levels) {
			total+=item.Value.MaxScore;		
		}
		return total;
	}
	public void SetLevelPlayed(string levelId, int levelMode, int levelNumber, int score, bool passed, int starsWinned, int timesPlayed, int timesWinned){
		// Replaces the whole record, so callers must pass values they have already merged with the
		// old ones; LUserLogic.ReportLevelPlayed does this merge.
		levels[levelId]=new LevelPlayedLUser(levelId,levelMode,levelNumber,score,passed,starsWinned,timesPlayed,timesWinned);
		UpdateProgressOnModes();
	}
	public void SetBonusTool(int bonusType, int quantity){
	 	// Overwrites the quantity instead of adding to it; callers work out the new total.
	 	bonusTools[bonusType]=new BonusToolLUser(bonusType,quantity);
	}
	public void AddQtToBonusToolWinnedToday(int quantity){
		
		// Example: with 2 won today, adding 1 gives 3; on a later day the date moves to today and
		// the count restarts at 1.
		if(IsDateOfBonusToolsWinnedOfToday()){
			this.quantityBonusToolWinned+=quantity;
		} else{
			this.dateBonusToolWinned=DateTime.Today;
			this.quantityBonusToolWinned=quantity;
		}
	}
	public bool IsDateOfBonusToolsWinnedOfToday(){
		// DateTime.Today and the parsed yyyyMMdd dates both fall at midnight, so the difference is
		// whole days and 0 means the same day.
		double diffDays=(DateTime.Today-dateBonusToolWinned).TotalDays;
		return diffDays==0;
	}
	private List<LevelPlayedLUser> DicToList(Dictionary<string, LevelPlayedLUser> levelsDic){
		List<LevelPlayedLUser> levels = new List<LevelPlayedLUser> ();
		levels.AddRange(levelsDic.Values);
		return levels;
	}

	private void UpdateProgressOnModes(){
		List<LevelPlayedLUser> levels = DicToList (this.levels);
		foreach (LevelPlayedLUser levelPlayed in levels) {
			if(levelPlayed.Passed){
				if(progressOnModes.ContainsKey(levelPlayed.Mode)){
					// Only raises a mode's value and never lowers it. Example: passed levels 3 and
					// 7 in mode 1 give progress 7.
					progressOnModes[levelPlayed.Mode]=Math.Max(progressOnModes[levelPlayed.Mode],levelPlayed.LevelNumber);
				} else{
					progressOnModes[levelPlayed.Mode]=levelPlayed.LevelNumber;
				}
			}
		}
	}
	/// <summary>
	/// Any parse failure, including null or a wrong format, yields DateTime.MinValue instead of an
	/// exception.
	/// </summary>
	private DateTime StringToDateTime(string dateTime){
		DateTime data;
		try{
			data = DateTime.ParseExact(dateTime,"yyyyMMdd",CultureInfo.InvariantCulture);
		}catch{
			data=DateTime.MinValue;
		}
		return data;
		
	}
	public override string ToString(){
		return "ID:"+this.id+" Name:" +this.name+" Google ID:"+this.googleId+"\n";
	}

	public string ToStringLevels(){
		List<LevelPlayedLUser> levels = new List<LevelPlayedLUser>();
		levels.AddRange(this.levels.Values);
		string ret = string.Empty;
		foreach(LevelPlayedLUser lps in levels){
			ret+=lps.ToString();
		}
		return ret;
	}
	public string ToStringBonusTools(){
		List<BonusToolLUser> bonusToolsList = new List<BonusToolLUser> ();
		bonusToolsList.AddRange(bonusTools.Values);
		string ret = string.Empty;
		foreach (BonusToolLUser btu in bonusToolsList) {
			// Entries are joined with no separator between them.
			ret+="BonusType:"+btu.BonusType+" Quantity:"+btu.Quantity;
		}
		return ret;
	}

	public Dictionary<int, object> Configurations { 
		get {
			return this.configurations;
		}
	}
	public void SetConfiguration(int key, object value){
		configurations [key] = value;
	}
	public object GetConfiguration(int key){
		// Throws KeyNotFoundException when the key was never set.
		return configurations [key];
	}
}
